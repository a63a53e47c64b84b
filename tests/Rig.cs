/*
 * Tests drive the module through this class. The constructor subscribes before initializing and
 * starting the module, so no output set during start is missed. Push raises an input, waits for
 * every event that started, then lowers it; Reply appends to the string input and waits in the
 * same way, so the assertions that follow see finished work. The heard list is locked because
 * outputs are set from event threads.
 */
using System.Collections.Generic;
using System.Linq;
using Crestron.Logos.SplusObjects;
using UserModule_LIVECORE_GENERAL_PL_V3_00;

/// <summary>
/// The module as a SIMPL program joins it: created, initialized and started, its inputs driven
/// by join, the unit's replies handed to FROM_LIVECORE and every output heard as it is set.
/// </summary>
public class Rig
{
    /// <summary>
    /// Joins of the digital inputs in m_DigitalInputList; SCREEN_INTO_LIST_TOGGLE_1 starts an
    /// array, so screen n is SCREEN_INTO_LIST_TOGGLE_1 + n.
    /// </summary>
    public const uint REFRESH_ALL = 0, LICENCE_VALIDITY_FB = 1, TYPE_RQ_PB = 2, CMD_SET_VER_RQ_PB = 3,
        UPDATER_VER_RQ_PB = 4, CONTROLERS_COUNT_RQ_PB = 5, SHUTDOWN_PB = 6, SLEEP_PB = 7, REBOOT_PB = 8,
        AUTO_SCREEN_LIST_TOGGLE = 9, LIST_TAKE_PB = 10, SCREEN_INTO_LIST_TOGGLE_1 = 11;
    /// <summary>
    /// Digital output joins; the eight OUTPUT_HDCP_STATE_FB entries fill joins 3 to 10, before
    /// AUTO_SCREEN_LIST_FB at 11.
    /// </summary>
    public const uint REFRESH_IN_PROGRESS_FB = 0, NEXT_MODULE_REFRESH_OS = 1, REFRESH_ALL_BY_MACHINE_STATUS_OS = 2,
        OUTPUT_HDCP_STATE_FB_1 = 3, AUTO_SCREEN_LIST_FB = 11, LIST_TAKE_FB = 12, SCREEN_INTO_LIST_FB_1 = 13;
    /// <summary>
    /// DEVICE_TYPE to BUILD_VER and OUTPUT_NAME_FB_1 onward index m_StringOutputList, with eight
    /// labels at 7 to 14; LIVECORE_STATUS_FB to NB_SCREEN_AVAILABLE_FB index m_AnalogOutputList.
    /// </summary>
    public const uint DEVICE_TYPE = 0, CMD_SET_VER = 1, UPDATER_VER = 2, BUILD_VER = 3, LIVECORE_STATUS_FB = 4,
        CONTROLERS_COUNT_FB = 5, NB_SCREEN_AVAILABLE_FB = 6, OUTPUT_NAME_FB_1 = 7, MESSAGE_TXT = 15, TO_LIVECORE = 16;

    public readonly UserModuleClass_LIVECORE_GENERAL_PL_V3_00 Module =
        new UserModuleClass_LIVECORE_GENERAL_PL_V3_00( "TEST", "1", CrestronStringEncoding.eEncodingASCII );
    readonly List<(object Signal, string Value)> heard = new List<(object Signal, string Value)>();

    public Rig()
    {
        Module.OutputChanged += ( signal, value ) => { lock( heard ) heard.Add( (signal, value) ); };
        Module.LogosSplusInitialize();
        Module.FunctionMain( null );
    }

    public void Set( uint input, ushort level ) { Module.m_DigitalInputList[input].Value = level; }

    public void Push( uint input )
    {
        Set( input, 1 );
        Module.WaitForEvents();
        // A fall runs no handler, so there is nothing left to wait for.
        Set( input, 0 );
    }

    public void Reply( string lines )
    {
        Module.m_StringInputList[0].Append( lines );
        Module.WaitForEvents();
    }

    /// <summary>
    /// Matches signals by reference to the objects in the module's lists and keeps the order in
    /// which values were set.
    /// </summary>
    public string[] Heard( object signal ) { lock( heard ) return heard.Where( h => h.Signal == signal ).Select( h => h.Value ).ToArray(); }
    public string[] Strings( uint join ) { return Heard( Module.m_StringOutputList[join] ); }
    public string[] Digitals( uint join ) { return Heard( Module.m_DigitalOutputList[join] ); }
    public string[] Analogs( uint join ) { return Heard( Module.m_AnalogOutputList[join] ); }
    public string[] Sent { get { return Strings( TO_LIVECORE ); } }
    /// <summary>
    /// Throws when nothing has been heard yet.
    /// </summary>
    public object LastSignal { get { lock( heard ) return heard.Last().Signal; } }
}
