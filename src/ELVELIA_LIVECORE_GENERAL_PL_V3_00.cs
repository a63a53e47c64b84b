/*
 * Bridges the control system and a device reached over a line-based text link. Pushes on digital
 * inputs write LF-terminated command strings to TO_LIVECORE. Reply text piles up in the
 * FROM_LIVECORE buffer, where each change event runs TRAITE_RX: it splits the buffer on CR LF and
 * sends each line, by the tag found in it, to status, version, label and per-screen feedback
 * outputs. INIT_MODULE, run on REFRESH_ALL or on a licence push, sends a paced batch of queries
 * and then sets MODULE_READY, which gates the list toggles. LogosSplusInitialize must run before
 * any handler, since it creates every array, string and I/O object the handlers touch.
 */
namespace UserModule_LIVECORE_GENERAL_PL_V3_00
{
    using System;
    using Crestron.SimplSharp;                          	// For Basic SIMPL# Classes
    using Crestron.SimplSharpPro;                       	// For Basic SIMPL#Pro classes
    using Crestron.SimplSharpPro.CrestronThread;        	// For Threading
    using Crestron.SimplSharpPro.Diagnostics;		    	// For System Monitor Access
    using Crestron.SimplSharpPro.DeviceSupport;         	// For Generic Device Support
    using Crestron.SimplSharpPro.GeneralIO;             	// For GeneralIO
    using Crestron.SimplSharpPro.Lighting;		        	// For Lighting
    using Crestron.SimplSharpPro.Fusion;                 	// For Fusion API support
    using Crestron.SimplSharpPro.Keypads;		        	// For Keypads
    using Crestron.SimplSharpPro.LineDevices;		    	// For LineDevices
    using Crestron.SimplSharpPro.PC;                     	// For PC
    using Crestron.SimplSharpPro.SoundProcessor;        	// For Sound Processor
    using Crestron.SimplSharpPro.Thermostat;			    // For Thermostats
    using Crestron.SimplSharpPro.UI;                    	// For UI devices
    using Crestron.SimplSharpPro.CrestronConnected;	    	// For Connected neted devices
    using Crestron.SimplSharpPro.CrestronConnected.Rfids;	// For connected RFIDS
    using Crestron.Logos.SplusObjects;
    using Crestron.Logos.SplusLibrary;
    using System.Collections.Generic;

    /// <summary>
    /// Keeps all module state in instance fields. Helpers and event handlers read and write these
    /// fields directly, so loop counters, parse scratch strings and DATA1..DATA4 are shared by
    /// every caller rather than local.
    /// </summary>
    public class UserModuleClass_LIVECORE_GENERAL_PL_V3_00 : SplusObject
    {
        /// <summary>
        /// Wraps CEvent so that Reset, Set and Wait return 1 or 0 instead of a bool, the integer
        /// form that S+ style code tests with TestForTrue.
        /// </summary>
        public class __CEvent__ : CEvent
        {
            public __CEvent__() { } public void Close() { base.Close(); } public int Reset() { return (base.Reset() == true) ? 1 : 0; } public int Set() { return (base.Set() == true) ? 1 : 0; } public int Wait( int timeOutInMs ) { return (base.Wait( timeOutInMs ) == true) ? 1 : 0; }
        }
        /// <summary>
        /// Wraps CMutex the same way: WaitForMutex gives 1 when the base call returns true and 0
        /// otherwise.
        /// </summary>
        public class __CMutex__ : CMutex
        {
            public __CMutex__() { } public void Close() { base.Close(); } public void ReleaseMutex() { base.ReleaseMutex(); } public int WaitForMutex() { return base.WaitForMutex() == true ? 1 : 0; }
        }
        /// <summary>
        /// Gives 1 for a null reference and 0 otherwise, as an int rather than a bool.
        /// </summary>
        public int IsNull( object obj ){ return (obj == null) ? 1 : 0; }
        private static Crestron.SimplSharp.CCriticalSection g_criticalSection  = new CCriticalSection();
        
        /// <summary>
        /// Join indices for each signal kind. An array signal takes consecutive indices starting at
        /// its constant, so the gaps between constants equal the array widths.
        /// </summary>
        const uint REFRESH_ALL__DigitalInput__ = 0;
        const uint LICENCE_VALIDITY_FB__DigitalInput__ = 1;
        const uint TYPE_RQ_PB__DigitalInput__ = 2;
        const uint CMD_SET_VER_RQ_PB__DigitalInput__ = 3;
        const uint UPDATER_VER_RQ_PB__DigitalInput__ = 4;
        const uint CONTROLERS_COUNT_RQ_PB__DigitalInput__ = 5;
        const uint SHUTDOWN_PB__DigitalInput__ = 6;
        const uint SLEEP_PB__DigitalInput__ = 7;
        const uint REBOOT_PB__DigitalInput__ = 8;
        const uint AUTO_SCREEN_LIST_TOGGLE__DigitalInput__ = 9;
        const uint LIST_TAKE_PB__DigitalInput__ = 10;
        const uint SCREEN_INTO_LIST_TOGGLE__DigitalInput__ = 11;
        /// <summary>
        /// The only serial input. Its slot 0 in the string input list is separate from the string
        /// output numbering below.
        /// </summary>
        const uint FROM_LIVECORE__AnalogSerialInput__ = 0;
        const uint REFRESH_IN_PROGRESS_FB__DigitalOutput__ = 0;
        const uint NEXT_MODULE_REFRESH_OS__DigitalOutput__ = 1;
        const uint REFRESH_ALL_BY_MACHINE_STATUS_OS__DigitalOutput__ = 2;
        const uint OUTPUT_HDCP_STATE_FB__DigitalOutput__ = 3;
        /// <summary>
        /// Follows OUTPUT_HDCP_STATE_FB, whose 8 outputs take indices 3 to 10.
        /// </summary>
        const uint AUTO_SCREEN_LIST_FB__DigitalOutput__ = 11;
        const uint LIST_TAKE_FB__DigitalOutput__ = 12;
        /// <summary>
        /// SCREEN_INTO_LIST_FB takes 8 indices, 13 to 20.
        /// </summary>
        const uint SCREEN_INTO_LIST_FB__DigitalOutput__ = 13;
        const uint DEVICE_TYPE__DOLLAR____AnalogSerialOutput__ = 0;
        const uint CMD_SET_VER__DOLLAR____AnalogSerialOutput__ = 1;
        const uint UPDATER_VER__DOLLAR____AnalogSerialOutput__ = 2;
        const uint BUILD_VER__DOLLAR____AnalogSerialOutput__ = 3;
        const uint LIVECORE_STATUS_FB__AnalogSerialOutput__ = 4;
        const uint CONTROLERS_COUNT_FB__AnalogSerialOutput__ = 5;
        const uint NB_SCREEN_AVAILABLE_FB__AnalogSerialOutput__ = 6;
        /// <summary>
        /// OUTPUT_NAME_FB takes 8 string outputs, 7 to 14, so MESSAGE_TXT comes next at 15 and
        /// TO_LIVECORE at 16.
        /// </summary>
        const uint OUTPUT_NAME_FB__AnalogSerialOutput__ = 7;
        const uint MESSAGE_TXT__AnalogSerialOutput__ = 15;
        const uint TO_LIVECORE__AnalogSerialOutput__ = 16;
        
        /// <summary>
        /// One-element, 1-based array. Slot 1 gathers raw reply text until TRAITE_RX removes whole
        /// CR LF lines from it.
        /// </summary>
        InOutArray<BufferInput> FROM_LIVECORE;
        /// <summary>
        /// One-element, 1-based array. Each write to slot 1 sends one command string, or several
        /// LF-separated commands at once.
        /// </summary>
        InOutArray<StringOutput> TO_LIVECORE;
        
        
        
        DigitalInput REFRESH_ALL;
        DigitalInput LICENCE_VALIDITY_FB;
        DigitalInput TYPE_RQ_PB;
        DigitalInput CMD_SET_VER_RQ_PB;
        DigitalInput UPDATER_VER_RQ_PB;
        DigitalInput CONTROLERS_COUNT_RQ_PB;
        DigitalInput SHUTDOWN_PB;
        DigitalInput SLEEP_PB;
        DigitalInput REBOOT_PB;
        /// <summary>
        /// Eight 1-based toggle inputs, one per screen. They share one handler, which gets the
        /// pressed index from the event.
        /// </summary>
        InOutArray<DigitalInput> SCREEN_INTO_LIST_TOGGLE;
        DigitalInput AUTO_SCREEN_LIST_TOGGLE;
        DigitalInput LIST_TAKE_PB;
        
        DigitalOutput REFRESH_IN_PROGRESS_FB;
        DigitalOutput NEXT_MODULE_REFRESH_OS;
        DigitalOutput REFRESH_ALL_BY_MACHINE_STATUS_OS;
        /// <summary>
        /// Eight 1-based outputs, set from OUihc replies. A zero-based index in the reply selects
        /// slot index+1.
        /// </summary>
        InOutArray<DigitalOutput> OUTPUT_HDCP_STATE_FB;
        InOutArray<DigitalOutput> SCREEN_INTO_LIST_FB;
        /// <summary>
        /// One-element array. Besides being set from SPslu replies, it is read back by the
        /// auto-list toggle to choose the command to send.
        /// </summary>
        InOutArray<DigitalOutput> AUTO_SCREEN_LIST_FB;
        InOutArray<DigitalOutput> LIST_TAKE_FB;
        
        StringOutput DEVICE_TYPE__DOLLAR__;
        StringOutput CMD_SET_VER__DOLLAR__;
        StringOutput UPDATER_VER__DOLLAR__;
        StringOutput BUILD_VER__DOLLAR__;
        AnalogOutput LIVECORE_STATUS_FB;
        AnalogOutput CONTROLERS_COUNT_FB;
        AnalogOutput NB_SCREEN_AVAILABLE_FB;
        InOutArray<StringOutput> OUTPUT_NAME_FB;
        InOutArray<StringOutput> MESSAGE_TXT;
        
        /// <summary>
        /// Set in FunctionMain. A parsed version word above it is shown as Beta after this value is
        /// subtracted; any other word is shown as Release unchanged.
        /// </summary>
        uint VER_WORD_LIMITE_BETA = 0;
        /// <summary>
        /// Turns 1 the first time a PCdgs reply reports status 255 and is reset to 0 only in
        /// FunctionMain. It keeps the first ready report from firing a refresh pulse.
        /// </summary>
        ushort MEM_MACHINE_READY = 0;
        /// <summary>
        /// Armed to 1 when status falls below 255 after the first ready report. The next status of
        /// 255 then pulses REFRESH_ALL_BY_MACHINE_STATUS_OS and clears it.
        /// </summary>
        ushort NEXT_MACHINE_READY_CALL_REFRESH = 0;
        /// <summary>
        /// Per output, 1-based, size 9 with index 0 unused. It is 1 only after the character at
        /// label position 1 has arrived, and later positions are spliced into the name only while
        /// it is 1.
        /// </summary>
        ushort [] MEM_OUT_NAME_VALIDITY;
        /// <summary>
        /// 1 lets the list toggles send commands. INIT_MODULE sets it to 1 only when the licence
        /// input is high.
        /// </summary>
        ushort MODULE_READY = 0;
        /// <summary>
        /// Shared loop counter. INIT_MODULE uses it for every query loop and FunctionMain for its
        /// clear loop, so the two must not overlap.
        /// </summary>
        ushort REFRESH_ALL_COUNT = 0;
        ushort REFRESH_SCREEN_COUNT = 0;
        ushort SCREEN_COUNT = 0;
        /// <summary>
        /// Holds one removed line, CR LF included. Parsing cuts tokens off its front, so what is
        /// left is the tail after the last cut.
        /// </summary>
        CrestronString STRING_TO_PARSE;
        /// <summary>
        /// Collects the 16 label requests for one output so they go out in a single write.
        /// </summary>
        CrestronString REFRESH_DATA_TO_SEND;
        /// <summary>
        /// Set to 1 while TRAITE_RX runs. The change handler skips parsing when it is already 1.
        /// </summary>
        ushort TRAITE_BUFFER_IN_PROGRESS = 0;
        /// <summary>
        /// Numbers parsed from the current reply line. Their meaning depends on the tag: index,
        /// value, character position or character code.
        /// </summary>
        ushort DATA1 = 0;
        ushort DATA2 = 0;
        ushort DATA3 = 0;
        ushort DATA4 = 0;
        /// <summary>
        /// Per-screen enable state, 1-based with index 0 unused, set from SPise replies. It is
        /// counted by GET_SCREEN_NB and checked before a screen toggle is sent.
        /// </summary>
        ushort [] SCREEN_IS_ENABLE_FB;
        ushort ASKED_SCREEN = 0;
        ushort SCREEN_NUMBER = 0;
        /// <summary>
        /// Per-output label under construction, 1-based, 16 characters each, mirrored to
        /// OUTPUT_NAME_FB after every change.
        /// </summary>
        CrestronString [] MEM_OUTPUT_NAME;
        CrestronString [] MEM_SCREEN_NAME;
        /// <summary>
        /// Scratch halves used when one character is spliced into a stored label at a given
        /// position.
        /// </summary>
        CrestronString LEFT_PART_NAME;
        CrestronString RIGHT_PART_NAME;
        ushort GET_INFOS_COUNT = 0;
        ushort GET_LABEL_COUNT = 0;
        /// <summary>
        /// Gets whatever Remove cuts off: sometimes discarded, sometimes the token that is then
        /// parsed, such as a digit string or a number before a comma.
        /// </summary>
        CrestronString TRASH;
        /// <summary>
        /// A decimal string from a VEupd0 reply, built up digit by digit into a 32-bit word that
        /// holds the version fields.
        /// </summary>
        uint UPDATER_VER_WORD = 0;
        ushort UPDATER_VER_HIGH = 0;
        ushort UPDATER_VER_LOW = 0;
        uint BUILD_VER_WORD = 0;
        ushort BUILD_VER_HIGH = 0;
        ushort BUILD_VER_LOW = 0;
        ushort TRAITE_RX_COUNT = 0;
        /// <summary>
        /// The place value of the current digit in the version loops: 1, 10, 100 and so on from the
        /// rightmost digit.
        /// </summary>
        uint PUISSANCE = 0;
        
        /// <summary>
        /// Created in LogosSplusInitialize and handed to the base as NVRAM. It declares no fields,
        /// so it stores nothing.
        /// </summary>
        SplusNVRAM _SplusNVRAM = null;
        
  /// <summary>
  /// Empty non-volatile structure. It exists only so an NVRAM object can be registered with the
  /// base.
  /// </summary>
  [SplusStructAttribute(-1, true, false)]
  public class SplusNVRAM : SplusStructureBase
  {
  
    public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
    
  }
  

/// <summary>
/// Asks for all 16 label characters of output NUM (zero-based). It writes "NUM,p,LBOut" plus LF for
/// p from 0 to 15 in one string. Replies come back as LBOut lines that TRAITE_RX builds into
/// MEM_OUTPUT_NAME[NUM+1].
/// </summary>
private void GET_OUTPUT_LABEL (  SplusExecutionContext __context__, ushort NUM ) 
    { 
    
    __context__.SourceCodeLine = 133;
    // Must be emptied first, since each pass appends to the previous text and requests from an
    // earlier call would otherwise be sent again.
    REFRESH_DATA_TO_SEND  .UpdateValue ( ""  ) ; 
    __context__.SourceCodeLine = 134;
    ushort __FN_FORSTART_VAL__1 = (ushort) ( 0 ) ;
    ushort __FN_FOREND_VAL__1 = (ushort)( 15 ); 
    int __FN_FORSTEP_VAL__1 = (int)( 1 ) ; 
    // For NUM 2 this gives "2,0,LBOut" to "2,15,LBOut". That is 10 lines of 10 characters and 6 of
    // 11, 166 in all, well inside the 250-character capacity.
    for ( GET_LABEL_COUNT  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (GET_LABEL_COUNT  >= __FN_FORSTART_VAL__1) && (GET_LABEL_COUNT  <= __FN_FOREND_VAL__1) ) : ( (GET_LABEL_COUNT  <= __FN_FORSTART_VAL__1) && (GET_LABEL_COUNT  >= __FN_FOREND_VAL__1) ) ; GET_LABEL_COUNT  += (ushort)__FN_FORSTEP_VAL__1) 
      { 
      __context__.SourceCodeLine = 136;
      REFRESH_DATA_TO_SEND  .UpdateValue ( REFRESH_DATA_TO_SEND + Functions.ItoA (  (int) ( NUM ) ) + "," + Functions.ItoA (  (int) ( GET_LABEL_COUNT ) ) + ",LBOut" + Functions.Chr (  (int) ( 10 ) )  ) ; 
      __context__.SourceCodeLine = 134;
      } 
    
    __context__.SourceCodeLine = 138;
    // One write carries all 16 requests. INIT_MODULE waits 200 ms after each call before the next
    // output.
    TO_LIVECORE[ 1] .UpdateValue ( REFRESH_DATA_TO_SEND  ) ; 
    
    }
    
/// <summary>
/// Counts the screens whose SCREEN_IS_ENABLE_FB entry (slots 1 to 8) is above zero and shows the
/// total on NB_SCREEN_AVAILABLE_FB. It is called after each SPise reply, so the count follows every
/// change.
/// </summary>
private void GET_SCREEN_NB (  SplusExecutionContext __context__ ) 
    { 
    
    __context__.SourceCodeLine = 143;
    // Reset on every call, so the result is a fresh count and not a running total.
    SCREEN_NUMBER  = (ushort) ( 0 ) ; 
    __context__.SourceCodeLine = 144;
    ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
    ushort __FN_FOREND_VAL__1 = (ushort)( 8 ); 
    int __FN_FORSTEP_VAL__1 = (int)( 1 ) ; 
    for ( SCREEN_COUNT  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (SCREEN_COUNT  >= __FN_FORSTART_VAL__1) && (SCREEN_COUNT  <= __FN_FOREND_VAL__1) ) : ( (SCREEN_COUNT  <= __FN_FORSTART_VAL__1) && (SCREEN_COUNT  >= __FN_FOREND_VAL__1) ) ; SCREEN_COUNT  += (ushort)__FN_FORSTEP_VAL__1) 
      { 
      __context__.SourceCodeLine = 146;
      // Any value above zero counts. With slots 1, 4 and 8 set to 1 the output becomes 3.
      if ( Functions.TestForTrue  ( Functions.BoolToInt ( (SCREEN_IS_ENABLE_FB[ SCREEN_COUNT ] > 0) ) ) ) 
        { 
        __context__.SourceCodeLine = 147;
        SCREEN_NUMBER  = (ushort) ( (SCREEN_NUMBER + 1) ) ; 
        } 
      
      __context__.SourceCodeLine = 144;
      } 
    
    __context__.SourceCodeLine = 149;
    NB_SCREEN_AVAILABLE_FB  .Value = (ushort) ( SCREEN_NUMBER ) ; 
    
    }
    
/// <summary>
/// Takes complete lines from the shared FROM_LIVECORE buffer and decodes each one. Each line is
/// matched against a fixed chain of tags. The first tag found anywhere in the line decides the
/// branch, and a line matching none is dropped. Indices in replies are zero-based and are turned
/// into 1-based output slots by adding 1.
/// </summary>
private void TRAITE_RX (  SplusExecutionContext __context__ ) 
    { 
    
    __context__.SourceCodeLine = 154;
    // Set before the loop so that change events raised while parsing return at once. The loop
    // itself picks up text added meanwhile because it tests the buffer again on every pass.
    TRAITE_BUFFER_IN_PROGRESS  = (ushort) ( 1 ) ; 
    __context__.SourceCodeLine = 156;
    // The loop ends when no CR LF is left in the buffer. A partial line without CR LF stays and
    // waits for more data.
    while ( Functions.TestForTrue  ( ( Functions.Find( "\r\n" , FROM_LIVECORE[ 1 ] , 1 ))  ) ) 
      { 
      __context__.SourceCodeLine = 159;
      // Remove returns the text up to and including the delimiter, so STRING_TO_PARSE ends in CR
      // LF. Later branches strip those two characters or rely on Atoi stopping at them.
      STRING_TO_PARSE  .UpdateValue ( Functions.Remove ( "\r\n" , FROM_LIVECORE[ 1 ] , 1 )  ) ; 
      __context__.SourceCodeLine = 162;
      // Screen-in-list state. For a line "SPscl2,1" with CR LF, the tag is cut away, TRASH gets
      // "2,", DATA1 becomes 2, DATA2 becomes 1, and SCREEN_INTO_LIST_FB[3] is set to 1.
      if ( Functions.TestForTrue  ( ( Functions.Find( "SPscl" , STRING_TO_PARSE , 1 ))  ) ) 
        { 
        __context__.SourceCodeLine = 164;
        TRASH  .UpdateValue ( Functions.Remove ( "SPscl" , STRING_TO_PARSE , 1 )  ) ; 
        __context__.SourceCodeLine = 165;
        TRASH  .UpdateValue ( Functions.Remove ( "," , STRING_TO_PARSE , 1 )  ) ; 
        __context__.SourceCodeLine = 166;
        DATA1  = (ushort) ( Functions.Atoi( TRASH ) ) ; 
        __context__.SourceCodeLine = 167;
        DATA2  = (ushort) ( Functions.Atoi( STRING_TO_PARSE ) ) ; 
        __context__.SourceCodeLine = 168;
        SCREEN_INTO_LIST_FB[ (DATA1 + 1) ] . Value = (ushort) ( DATA2 ) ; 
        } 
      
      else 
        {
        __context__.SourceCodeLine = 170;
        // Device type code. The number after the tag selects a fixed model string. A code not in
        // the list leaves DEVICE_TYPE$ as it was.
        if ( Functions.TestForTrue  ( ( Functions.Find( "DEV" , STRING_TO_PARSE , 1 ))  ) ) 
          { 
          __context__.SourceCodeLine = 172;
          TRASH  .UpdateValue ( Functions.Remove ( "DEV" , STRING_TO_PARSE , 1 )  ) ; 
          __context__.SourceCodeLine = 173;
          ushort __SPLS_TMPVAR__SWTCH__1 = ((ushort)(Functions.Atoi( STRING_TO_PARSE )));
          
            { 
            if  ( __SPLS_TMPVAR__SWTCH__1 == 97)
                {
                __context__.SourceCodeLine = 175;
                DEVICE_TYPE__DOLLAR__  .UpdateValue ( "NXT1604"  ) ; 
                }
            
            else if  ( __SPLS_TMPVAR__SWTCH__1 == 98)
                {
                __context__.SourceCodeLine = 176;
                DEVICE_TYPE__DOLLAR__  .UpdateValue ( "SMX12x4"  ) ; 
                }
            
            else if  ( __SPLS_TMPVAR__SWTCH__1 == 99)
                {
                __context__.SourceCodeLine = 177;
                DEVICE_TYPE__DOLLAR__  .UpdateValue ( "ASC3204"  ) ; 
                }
            
            else if  ( __SPLS_TMPVAR__SWTCH__1 == 100)
                {
                __context__.SourceCodeLine = 178;
                DEVICE_TYPE__DOLLAR__  .UpdateValue ( "ASC4806"  ) ; 
                }
            
            else if  ( __SPLS_TMPVAR__SWTCH__1 == 105)
                {
                __context__.SourceCodeLine = 179;
                DEVICE_TYPE__DOLLAR__  .UpdateValue ( "NXT1604-4K"  ) ; 
                }
            
            else if  ( __SPLS_TMPVAR__SWTCH__1 == 106)
                {
                __context__.SourceCodeLine = 180;
                DEVICE_TYPE__DOLLAR__  .UpdateValue ( "SMX12x4-4K"  ) ; 
                }
            
            else if  ( __SPLS_TMPVAR__SWTCH__1 == 107)
                {
                __context__.SourceCodeLine = 181;
                DEVICE_TYPE__DOLLAR__  .UpdateValue ( "ASC3204-4K"  ) ; 
                }
            
            else if  ( __SPLS_TMPVAR__SWTCH__1 == 108)
                {
                __context__.SourceCodeLine = 182;
                DEVICE_TYPE__DOLLAR__  .UpdateValue ( "ASC4806-4K"  ) ; 
                }
            
            else if  ( __SPLS_TMPVAR__SWTCH__1 == 112)
                {
                __context__.SourceCodeLine = 183;
                DEVICE_TYPE__DOLLAR__  .UpdateValue ( "ASC1602"  ) ; 
                }
            
            else if  ( __SPLS_TMPVAR__SWTCH__1 == 113)
                {
                __context__.SourceCodeLine = 184;
                DEVICE_TYPE__DOLLAR__  .UpdateValue ( "ASC1602-4K"  ) ; 
                }
            
            else if  ( __SPLS_TMPVAR__SWTCH__1 == 114)
                {
                __context__.SourceCodeLine = 185;
                DEVICE_TYPE__DOLLAR__  .UpdateValue ( "ASC4806-PL"  ) ; 
                }
            
            else if  ( __SPLS_TMPVAR__SWTCH__1 == 116)
                {
                __context__.SourceCodeLine = 186;
                DEVICE_TYPE__DOLLAR__  .UpdateValue ( "NXT0804"  ) ; 
                }
            
            else if  ( __SPLS_TMPVAR__SWTCH__1 == 117)
                {
                __context__.SourceCodeLine = 187;
                DEVICE_TYPE__DOLLAR__  .UpdateValue ( "NXT0804-4K"  ) ; 
                }
            
            } 
            
          } 
        
        else 
          {
          __context__.SourceCodeLine = 190;
          // Command set version. The text after "TPver0," is passed through as the version string.
          if ( Functions.TestForTrue  ( ( Functions.Find( "TPver0" , STRING_TO_PARSE , 1 ))  ) ) 
            { 
            __context__.SourceCodeLine = 192;
            TRASH  .UpdateValue ( Functions.Remove ( "TPver0," , STRING_TO_PARSE , 1 )  ) ; 
            __context__.SourceCodeLine = 193;
            // Moves all but the last two characters, the trailing CR LF, into the output.
            // "TPver0,ABC" with CR LF gives "ABC".
            CMD_SET_VER__DOLLAR__  .UpdateValue ( Functions.Remove ( (Functions.Length( STRING_TO_PARSE ) - 2) , STRING_TO_PARSE )  ) ; 
            } 
          
          else 
            {
            __context__.SourceCodeLine = 195;
            // Updater version. The digits after "VEupd0," are read as one decimal number, which is
            // then split into three fields.
            if ( Functions.TestForTrue  ( ( Functions.Find( "VEupd0" , STRING_TO_PARSE , 1 ))  ) ) 
              { 
              __context__.SourceCodeLine = 197;
              TRASH  .UpdateValue ( Functions.Remove ( "VEupd0," , STRING_TO_PARSE , 1 )  ) ; 
              __context__.SourceCodeLine = 198;
              // Keeps only the digits, without CR LF, in TRASH. The loop below expects nothing but
              // decimal digits there.
              TRASH  .UpdateValue ( Functions.Remove ( (Functions.Length( STRING_TO_PARSE ) - 2) , STRING_TO_PARSE )  ) ; 
              __context__.SourceCodeLine = 201;
              UPDATER_VER_WORD  = (uint) ( 0 ) ; 
              __context__.SourceCodeLine = 202;
              PUISSANCE  = (uint) ( 1 ) ; 
              __context__.SourceCodeLine = 203;
              ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
              ushort __FN_FOREND_VAL__1 = (ushort)( Functions.Length( TRASH ) ); 
              int __FN_FORSTEP_VAL__1 = (int)( 1 ) ; 
              // Goes through the digits from the last to the first. Position Length-count+1 picks
              // the rightmost unread digit, and PUISSANCE gives its place value.
              for ( TRAITE_RX_COUNT  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (TRAITE_RX_COUNT  >= __FN_FORSTART_VAL__1) && (TRAITE_RX_COUNT  <= __FN_FOREND_VAL__1) ) : ( (TRAITE_RX_COUNT  <= __FN_FORSTART_VAL__1) && (TRAITE_RX_COUNT  >= __FN_FOREND_VAL__1) ) ; TRAITE_RX_COUNT  += (ushort)__FN_FORSTEP_VAL__1) 
                { 
                __context__.SourceCodeLine = 205;
                // Byte is 1-based, and subtracting 48, the code of the character '0', gives the
                // digit value. For "123": 3*1 + 2*10 + 1*100 = 123.
                UPDATER_VER_WORD  = (uint) ( (UPDATER_VER_WORD + ((Byte( TRASH , (Functions.Length( TRASH ) - TRAITE_RX_COUNT + 1) ) - 48) * PUISSANCE)) ) ; 
                __context__.SourceCodeLine = 206;
                PUISSANCE  = (uint) ( (PUISSANCE * 10) ) ; 
                __context__.SourceCodeLine = 203;
                } 
              
              __context__.SourceCodeLine = 209;
              // Strictly greater. A word equal to the limit falls through to the Release branch
              // with no subtraction.
              if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( UPDATER_VER_WORD > VER_WORD_LIMITE_BETA ))  ) ) 
                { 
                __context__.SourceCodeLine = 211;
                UPDATER_VER_WORD  = (uint) ( (UPDATER_VER_WORD - VER_WORD_LIMITE_BETA) ) ; 
                __context__.SourceCodeLine = 212;
                // The high word holds two byte fields and the low word the third. A word of
                // 16908291 (high 0x0102, low 3) shows as "1.2.3".
                UPDATER_VER_HIGH  = (ushort) ( Functions.HighWord( (uint)( UPDATER_VER_WORD ) ) ) ; 
                __context__.SourceCodeLine = 213;
                UPDATER_VER_LOW  = (ushort) ( Functions.LowWord( (uint)( UPDATER_VER_WORD ) ) ) ; 
                __context__.SourceCodeLine = 214;
                // Major is the top byte of the high word, minor its low byte, patch the whole low
                // word, joined with dots after the prefix.
                UPDATER_VER__DOLLAR__  .UpdateValue ( "Beta " + Functions.ItoA( (int)( (UPDATER_VER_HIGH & 65280) >> 8 ) ) + "." + Functions.ItoA( (int)( UPDATER_VER_HIGH & 255 ) ) + "." + Functions.ItoA( (int)( UPDATER_VER_LOW ) )  ) ; 
                } 
              
              else 
                { 
                __context__.SourceCodeLine = 218;
                UPDATER_VER_HIGH  = (ushort) ( Functions.HighWord( (uint)( UPDATER_VER_WORD ) ) ) ; 
                __context__.SourceCodeLine = 219;
                UPDATER_VER_LOW  = (ushort) ( Functions.LowWord( (uint)( UPDATER_VER_WORD ) ) ) ; 
                __context__.SourceCodeLine = 220;
                UPDATER_VER__DOLLAR__  .UpdateValue ( "Release " + Functions.ItoA( (int)( (UPDATER_VER_HIGH & 65280) >> 8 ) ) + "." + Functions.ItoA( (int)( UPDATER_VER_HIGH & 255 ) ) + "." + Functions.ItoA( (int)( UPDATER_VER_LOW ) )  ) ; 
                } 
              
              } 
            
            else 
              {
              __context__.SourceCodeLine = 223;
              // Build version. It is parsed exactly like the updater version, into BUILD_VER_WORD
              // and BUILD_VER$.
              if ( Functions.TestForTrue  ( ( Functions.Find( "TPbui0" , STRING_TO_PARSE , 1 ))  ) ) 
                { 
                __context__.SourceCodeLine = 225;
                TRASH  .UpdateValue ( Functions.Remove ( "TPbui0," , STRING_TO_PARSE , 1 )  ) ; 
                __context__.SourceCodeLine = 226;
                TRASH  .UpdateValue ( Functions.Remove ( (Functions.Length( STRING_TO_PARSE ) - 2) , STRING_TO_PARSE )  ) ; 
                __context__.SourceCodeLine = 228;
                BUILD_VER_WORD  = (uint) ( 0 ) ; 
                __context__.SourceCodeLine = 229;
                PUISSANCE  = (uint) ( 1 ) ; 
                __context__.SourceCodeLine = 230;
                ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
                ushort __FN_FOREND_VAL__1 = (ushort)( Functions.Length( TRASH ) ); 
                int __FN_FORSTEP_VAL__1 = (int)( 1 ) ; 
                for ( TRAITE_RX_COUNT  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (TRAITE_RX_COUNT  >= __FN_FORSTART_VAL__1) && (TRAITE_RX_COUNT  <= __FN_FOREND_VAL__1) ) : ( (TRAITE_RX_COUNT  <= __FN_FORSTART_VAL__1) && (TRAITE_RX_COUNT  >= __FN_FOREND_VAL__1) ) ; TRAITE_RX_COUNT  += (ushort)__FN_FORSTEP_VAL__1) 
                  { 
                  __context__.SourceCodeLine = 232;
                  BUILD_VER_WORD  = (uint) ( (BUILD_VER_WORD + ((Byte( TRASH , (Functions.Length( TRASH ) - TRAITE_RX_COUNT + 1) ) - 48) * PUISSANCE)) ) ; 
                  __context__.SourceCodeLine = 233;
                  PUISSANCE  = (uint) ( (PUISSANCE * 10) ) ; 
                  __context__.SourceCodeLine = 230;
                  } 
                
                __context__.SourceCodeLine = 236;
                if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( BUILD_VER_WORD > VER_WORD_LIMITE_BETA ))  ) ) 
                  { 
                  __context__.SourceCodeLine = 238;
                  BUILD_VER_WORD  = (uint) ( (BUILD_VER_WORD - VER_WORD_LIMITE_BETA) ) ; 
                  __context__.SourceCodeLine = 239;
                  BUILD_VER_HIGH  = (ushort) ( Functions.HighWord( (uint)( BUILD_VER_WORD ) ) ) ; 
                  __context__.SourceCodeLine = 240;
                  BUILD_VER_LOW  = (ushort) ( Functions.LowWord( (uint)( BUILD_VER_WORD ) ) ) ; 
                  __context__.SourceCodeLine = 241;
                  BUILD_VER__DOLLAR__  .UpdateValue ( "Beta " + Functions.ItoA( (int)( (BUILD_VER_HIGH & 65280) >> 8 ) ) + "." + Functions.ItoA( (int)( BUILD_VER_HIGH & 255 ) ) + "." + Functions.ItoA( (int)( BUILD_VER_LOW ) )  ) ; 
                  } 
                
                else 
                  { 
                  __context__.SourceCodeLine = 245;
                  BUILD_VER_HIGH  = (ushort) ( Functions.HighWord( (uint)( BUILD_VER_WORD ) ) ) ; 
                  __context__.SourceCodeLine = 246;
                  BUILD_VER_LOW  = (ushort) ( Functions.LowWord( (uint)( BUILD_VER_WORD ) ) ) ; 
                  __context__.SourceCodeLine = 247;
                  BUILD_VER__DOLLAR__  .UpdateValue ( "Release " + Functions.ItoA( (int)( (BUILD_VER_HIGH & 65280) >> 8 ) ) + "." + Functions.ItoA( (int)( BUILD_VER_HIGH & 255 ) ) + "." + Functions.ItoA( (int)( BUILD_VER_LOW ) )  ) ; 
                  } 
                
                } 
              
              else 
                {
                __context__.SourceCodeLine = 250;
                // Screen enable state. It uses the same index-comma-value layout as SPscl, stores
                // the value in SCREEN_IS_ENABLE_FB and counts the screens again.
                if ( Functions.TestForTrue  ( ( Functions.Find( "SPise" , STRING_TO_PARSE , 1 ))  ) ) 
                  { 
                  __context__.SourceCodeLine = 252;
                  TRASH  .UpdateValue ( Functions.Remove ( "SPise" , STRING_TO_PARSE , 1 )  ) ; 
                  __context__.SourceCodeLine = 253;
                  TRASH  .UpdateValue ( Functions.Remove ( "," , STRING_TO_PARSE , 1 )  ) ; 
                  __context__.SourceCodeLine = 254;
                  DATA1  = (ushort) ( Functions.Atoi( TRASH ) ) ; 
                  __context__.SourceCodeLine = 255;
                  DATA2  = (ushort) ( Functions.Atoi( STRING_TO_PARSE ) ) ; 
                  __context__.SourceCodeLine = 256;
                  // Stored before GET_SCREEN_NB runs, so the new count includes this update.
                  SCREEN_IS_ENABLE_FB [ (DATA1 + 1)]  = (ushort) ( DATA2 ) ; 
                  __context__.SourceCodeLine = 257;
                  GET_SCREEN_NB (  __context__  ) ; 
                  } 
                
                else 
                  {
                  __context__.SourceCodeLine = 259;
                  // One label character. Three numbers follow the tag: zero-based output,
                  // zero-based position and character code. The first two get 1 added to give
                  // DATA1 and DATA3. Code 0 marks the end of the label; any other code is placed
                  // at that position.
                  if ( Functions.TestForTrue  ( ( Functions.Find( "LBOut" , STRING_TO_PARSE , 1 ))  ) ) 
                    { 
                    __context__.SourceCodeLine = 261;
                    TRASH  .UpdateValue ( Functions.Remove ( "LBOut" , STRING_TO_PARSE , 1 )  ) ; 
                    __context__.SourceCodeLine = 262;
                    TRASH  .UpdateValue ( Functions.Remove ( "," , STRING_TO_PARSE , 1 )  ) ; 
                    __context__.SourceCodeLine = 263;
                    // Text up to the first comma after the tag. Atoi reads its digits, and 1 is
                    // added for the 1-based name slot.
                    DATA1  = (ushort) ( (Functions.Atoi( TRASH ) + 1) ) ; 
                    __context__.SourceCodeLine = 264;
                    TRASH  .UpdateValue ( Functions.Remove ( "," , STRING_TO_PARSE , 1 )  ) ; 
                    __context__.SourceCodeLine = 265;
                    // The second number, made 1-based so it can be used with Left and Mid.
                    DATA3  = (ushort) ( (Functions.Atoi( TRASH ) + 1) ) ; 
                    __context__.SourceCodeLine = 266;
                    // The character code, taken from the text up to the CR at the end of the line.
                    TRASH  .UpdateValue ( Functions.Remove ( "\r" , STRING_TO_PARSE , 1 )  ) ; 
                    __context__.SourceCodeLine = 267;
                    DATA4  = (ushort) ( Functions.Atoi( TRASH ) ) ; 
                    __context__.SourceCodeLine = 268;
                    // Code 0 ends the label at this position.
                    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( DATA4 == 0))  ) ) 
                      { 
                      __context__.SourceCodeLine = 270;
                      // A terminator at position 1 means the label is empty. "No label" is shown,
                      // and validity is cleared so that later characters are ignored until
                      // position 1 arrives again.
                      if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( DATA3 == 1))  ) ) 
                        { 
                        __context__.SourceCodeLine = 272;
                        MEM_OUTPUT_NAME [ DATA1]  .UpdateValue ( "No label"  ) ; 
                        __context__.SourceCodeLine = 273;
                        OUTPUT_NAME_FB [ DATA1]  .UpdateValue ( MEM_OUTPUT_NAME [ DATA1 ]  ) ; 
                        __context__.SourceCodeLine = 274;
                        MEM_OUT_NAME_VALIDITY [ DATA1]  = (ushort) ( 0 ) ; 
                        } 
                      
                      else 
                        { 
                        __context__.SourceCodeLine = 278;
                        // Only a label that was started at position 1 is cut. Left keeps the first
                        // DATA3-1 characters, and a CR is appended.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( MEM_OUT_NAME_VALIDITY[ DATA1 ] == 1))  ) ) 
                          { 
                          __context__.SourceCodeLine = 280;
                          LEFT_PART_NAME  .UpdateValue ( Functions.Left ( MEM_OUTPUT_NAME [ DATA1 ] ,  (int) ( (DATA3 - 1) ) )  ) ; 
                          __context__.SourceCodeLine = 281;
                          MEM_OUTPUT_NAME [ DATA1]  .UpdateValue ( LEFT_PART_NAME + "\r"  ) ; 
                          __context__.SourceCodeLine = 282;
                          OUTPUT_NAME_FB [ DATA1]  .UpdateValue ( MEM_OUTPUT_NAME [ DATA1 ]  ) ; 
                          } 
                        
                        } 
                      
                      } 
                    
                    else 
                      { 
                      __context__.SourceCodeLine = 288;
                      // Position 1 starts a new label with this one character and marks it valid,
                      // whatever was stored before.
                      if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( DATA3 == 1))  ) ) 
                        { 
                        __context__.SourceCodeLine = 290;
                        MEM_OUTPUT_NAME [ DATA1]  .UpdateValue ( Functions.Chr (  (int) ( DATA4 ) )  ) ; 
                        __context__.SourceCodeLine = 291;
                        OUTPUT_NAME_FB [ DATA1]  .UpdateValue ( MEM_OUTPUT_NAME [ DATA1 ]  ) ; 
                        __context__.SourceCodeLine = 292;
                        MEM_OUT_NAME_VALIDITY [ DATA1]  = (ushort) ( 1 ) ; 
                        } 
                      
                      else 
                        { 
                        __context__.SourceCodeLine = 296;
                        // A later position is applied only to a started label. Otherwise the
                        // character is dropped.
                        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( MEM_OUT_NAME_VALIDITY[ DATA1 ] == 1))  ) ) 
                          { 
                          __context__.SourceCodeLine = 298;
                          // Splices the character in at position DATA3. For stored "A" and DATA3 2
                          // with code 66, Left gives "A", Mid from 3 gives "", and the result is
                          // "AB". For "ABC" at DATA3 2 with 'x' it gives "AxC".
                          LEFT_PART_NAME  .UpdateValue ( Functions.Left ( MEM_OUTPUT_NAME [ DATA1 ] ,  (int) ( (DATA3 - 1) ) )  ) ; 
                          __context__.SourceCodeLine = 299;
                          RIGHT_PART_NAME  .UpdateValue ( Functions.Mid ( MEM_OUTPUT_NAME [ DATA1 ] ,  (int) ( (DATA3 + 1) ) ,  (int) ( 16 ) )  ) ; 
                          __context__.SourceCodeLine = 300;
                          MEM_OUTPUT_NAME [ DATA1]  .UpdateValue ( LEFT_PART_NAME + Functions.Chr (  (int) ( DATA4 ) ) + RIGHT_PART_NAME  ) ; 
                          __context__.SourceCodeLine = 301;
                          OUTPUT_NAME_FB [ DATA1]  .UpdateValue ( MEM_OUTPUT_NAME [ DATA1 ]  ) ; 
                          } 
                        
                        } 
                      
                      } 
                    
                    } 
                  
                  else 
                    {
                    __context__.SourceCodeLine = 306;
                    // Device status, shown on LIVECORE_STATUS_FB. The three checks below follow
                    // 255 versus lower values so that a refresh is pulsed each time status comes
                    // back to 255 after falling.
                    if ( Functions.TestForTrue  ( ( Functions.Find( "PCdgs" , STRING_TO_PARSE , 1 ))  ) ) 
                      { 
                      __context__.SourceCodeLine = 308;
                      TRASH  .UpdateValue ( Functions.Remove ( "PCdgs" , STRING_TO_PARSE , 1 )  ) ; 
                      __context__.SourceCodeLine = 309;
                      LIVECORE_STATUS_FB  .Value = (ushort) ( Functions.Atoi( STRING_TO_PARSE ) ) ; 
                      __context__.SourceCodeLine = 310;
                      // First 255 since startup: it only records readiness and disarms the
                      // refresh. So this first ready report gives no pulse, even though the third
                      // check runs straight after.
                      if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ( Functions.TestForTrue ( Functions.BoolToInt ( LIVECORE_STATUS_FB  .Value == 255) ) ) && ( Functions.TestForTrue ( Functions.BoolToInt ( MEM_MACHINE_READY == 0) ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 312;
                        NEXT_MACHINE_READY_CALL_REFRESH  = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 313;
                        MEM_MACHINE_READY  = (ushort) ( 1 ) ; 
                        } 
                      
                      __context__.SourceCodeLine = 315;
                      // Status below 255 after readiness was seen arms the refresh for the next
                      // 255.
                      if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ( Functions.TestForTrue ( Functions.BoolToInt ( LIVECORE_STATUS_FB  .Value < 255) ) ) && ( Functions.TestForTrue ( Functions.BoolToInt ( MEM_MACHINE_READY == 1) ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 317;
                        NEXT_MACHINE_READY_CALL_REFRESH  = (ushort) ( 1 ) ; 
                        } 
                      
                      __context__.SourceCodeLine = 319;
                      // Back at 255 with the refresh armed, it pulses for 50 ms (Pulse counts
                      // hundredths of a second) and disarms. Several reports below 255 in a row
                      // still give only one pulse.
                      if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( ( Functions.TestForTrue ( Functions.BoolToInt ( LIVECORE_STATUS_FB  .Value == 255) ) ) && ( Functions.TestForTrue ( Functions.BoolToInt ( NEXT_MACHINE_READY_CALL_REFRESH == 1) ) ) ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 321;
                        Functions.Pulse ( 5, REFRESH_ALL_BY_MACHINE_STATUS_OS ) ; 
                        __context__.SourceCodeLine = 322;
                        NEXT_MACHINE_READY_CALL_REFRESH  = (ushort) ( 0 ) ; 
                        } 
                      
                      } 
                    
                    else 
                      { 
                      __context__.SourceCodeLine = 325;
                      // Controller count. The number after "TPcon0," goes straight to
                      // CONTROLERS_COUNT_FB.
                      if ( Functions.TestForTrue  ( ( Functions.Find( "TPcon0" , STRING_TO_PARSE , 1 ))  ) ) 
                        { 
                        __context__.SourceCodeLine = 327;
                        TRASH  .UpdateValue ( Functions.Remove ( "TPcon0," , STRING_TO_PARSE , 1 )  ) ; 
                        __context__.SourceCodeLine = 328;
                        CONTROLERS_COUNT_FB  .Value = (ushort) ( Functions.Atoi( STRING_TO_PARSE ) ) ; 
                        } 
                      
                      else 
                        {
                        __context__.SourceCodeLine = 330;
                        // HDCP state for one output, using the same index-comma-value layout as
                        // SPscl. Index n sets OUTPUT_HDCP_STATE_FB[n+1].
                        if ( Functions.TestForTrue  ( ( Functions.Find( "OUihc" , STRING_TO_PARSE , 1 ))  ) ) 
                          { 
                          __context__.SourceCodeLine = 332;
                          TRASH  .UpdateValue ( Functions.Remove ( "OUihc" , STRING_TO_PARSE , 1 )  ) ; 
                          __context__.SourceCodeLine = 333;
                          TRASH  .UpdateValue ( Functions.Remove ( "," , STRING_TO_PARSE , 1 )  ) ; 
                          __context__.SourceCodeLine = 334;
                          DATA1  = (ushort) ( Functions.Atoi( TRASH ) ) ; 
                          __context__.SourceCodeLine = 335;
                          DATA2  = (ushort) ( Functions.Atoi( STRING_TO_PARSE ) ) ; 
                          __context__.SourceCodeLine = 336;
                          OUTPUT_HDCP_STATE_FB[ (DATA1 + 1) ] . Value = (ushort) ( DATA2 ) ; 
                          } 
                        
                        else 
                          {
                          __context__.SourceCodeLine = 338;
                          // Auto screen list state, the number after the tag, shown on slot 1.
                          if ( Functions.TestForTrue  ( ( Functions.Find( "SPslu" , STRING_TO_PARSE , 1 ))  ) ) 
                            { 
                            __context__.SourceCodeLine = 340;
                            TRASH  .UpdateValue ( Functions.Remove ( "SPslu" , STRING_TO_PARSE , 1 )  ) ; 
                            __context__.SourceCodeLine = 341;
                            AUTO_SCREEN_LIST_FB[ 1] . Value = (ushort) ( Functions.Atoi( STRING_TO_PARSE ) ) ; 
                            } 
                          
                          else 
                            {
                            __context__.SourceCodeLine = 343;
                            // List take state, shown on slot 1. Nothing further is tested, so a
                            // line matching no tag leaves every output unchanged.
                            if ( Functions.TestForTrue  ( ( Functions.Find( "SPtsl" , STRING_TO_PARSE , 1 ))  ) ) 
                              { 
                              __context__.SourceCodeLine = 345;
                              TRASH  .UpdateValue ( Functions.Remove ( "SPtsl" , STRING_TO_PARSE , 1 )  ) ; 
                              __context__.SourceCodeLine = 346;
                              LIST_TAKE_FB[ 1] . Value = (ushort) ( Functions.Atoi( STRING_TO_PARSE ) ) ; 
                              } 
                            
                            } 
                          
                          } 
                        
                        } 
                      
                      } 
                    
                    } 
                  
                  } 
                
                } 
              
              } 
            
            } 
          
          } 
        
        } 
      
      __context__.SourceCodeLine = 156;
      } 
    
    __context__.SourceCodeLine = 349;
    // Cleared once no whole line is left, so later change events can parse again.
    TRAITE_BUFFER_IN_PROGRESS  = (ushort) ( 0 ) ; 
    
    }
    
/// <summary>
/// Runs the full refresh. It marks REFRESH_IN_PROGRESS_FB high, sends a timed series of queries,
/// and relies on TRAITE_RX, driven by change events during the delays, to turn the replies into
/// feedback. Delay counts hundredths of a second, so Delay(10) is 100 ms. The gaps pace the device
/// and let replies be parsed before the licence check at the end.
/// </summary>
private void INIT_MODULE (  SplusExecutionContext __context__ ) 
    { 
    
    __context__.SourceCodeLine = 354;
    // Cleared at the start, so the list toggles refuse commands for the whole refresh.
    MODULE_READY  = (ushort) ( 0 ) ; 
    __context__.SourceCodeLine = 355;
    // Held high until the very end. The licence handler waits on this output before it acts.
    REFRESH_IN_PROGRESS_FB  .Value = (ushort) ( 1 ) ; 
    __context__.SourceCodeLine = 356;
    MESSAGE_TXT[ 1] .UpdateValue ( "Module general initializing"  ) ; 
    __context__.SourceCodeLine = 358;
    // The "?" query is sent twice with 100 ms after each. Its reply is handled by the DEV branch
    // of TRAITE_RX.
    TO_LIVECORE[ 1] .UpdateValue ( "?" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    __context__.SourceCodeLine = 359;
    Functions.Delay (  (int) ( 10 ) ) ; 
    __context__.SourceCodeLine = 360;
    TO_LIVECORE[ 1] .UpdateValue ( "?" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    __context__.SourceCodeLine = 361;
    Functions.Delay (  (int) ( 10 ) ) ; 
    __context__.SourceCodeLine = 362;
    ushort __FN_FORSTART_VAL__1 = (ushort) ( 0 ) ;
    ushort __FN_FOREND_VAL__1 = (ushort)( 5 ); 
    int __FN_FORSTEP_VAL__1 = (int)( 1 ) ; 
    // Six requests "0,n,PCmac" for n from 0 to 5, 10 ms apart. No branch of TRAITE_RX handles
    // their replies.
    for ( REFRESH_ALL_COUNT  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (REFRESH_ALL_COUNT  >= __FN_FORSTART_VAL__1) && (REFRESH_ALL_COUNT  <= __FN_FOREND_VAL__1) ) : ( (REFRESH_ALL_COUNT  <= __FN_FORSTART_VAL__1) && (REFRESH_ALL_COUNT  >= __FN_FOREND_VAL__1) ) ; REFRESH_ALL_COUNT  += (ushort)__FN_FORSTEP_VAL__1) 
      { 
      __context__.SourceCodeLine = 364;
      TO_LIVECORE[ 1] .UpdateValue ( "0," + Functions.ItoA (  (int) ( REFRESH_ALL_COUNT ) ) + ",PCmac" + Functions.Chr (  (int) ( 10 ) )  ) ; 
      __context__.SourceCodeLine = 365;
      Functions.Delay (  (int) ( 1 ) ) ; 
      __context__.SourceCodeLine = 362;
      } 
    
    __context__.SourceCodeLine = 368;
    // A 500 ms pause before the status, count and version queries.
    Functions.Delay (  (int) ( 50 ) ) ; 
    __context__.SourceCodeLine = 369;
    // Asks for status first. The PCdgs reply runs the ready and refresh logic in TRAITE_RX.
    TO_LIVECORE[ 1] .UpdateValue ( "PCdgs" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    __context__.SourceCodeLine = 370;
    Functions.Delay (  (int) ( 10 ) ) ; 
    __context__.SourceCodeLine = 371;
    TO_LIVECORE[ 1] .UpdateValue ( "0,TPcon" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    __context__.SourceCodeLine = 372;
    Functions.Delay (  (int) ( 10 ) ) ; 
    __context__.SourceCodeLine = 373;
    TO_LIVECORE[ 1] .UpdateValue ( "0," + Functions.Chr (  (int) ( 10 ) )  ) ; 
    __context__.SourceCodeLine = 374;
    Functions.Delay (  (int) ( 10 ) ) ; 
    __context__.SourceCodeLine = 375;
    // The VEupd and TPbui replies fill UPDATER_VER$ and BUILD_VER$ through the digit-parsing
    // branches.
    TO_LIVECORE[ 1] .UpdateValue ( "0,VEupd" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    __context__.SourceCodeLine = 376;
    Functions.Delay (  (int) ( 10 ) ) ; 
    __context__.SourceCodeLine = 377;
    TO_LIVECORE[ 1] .UpdateValue ( "0,TPbui" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    __context__.SourceCodeLine = 378;
    Functions.Delay (  (int) ( 10 ) ) ; 
    __context__.SourceCodeLine = 379;
    TO_LIVECORE[ 1] .UpdateValue ( "0,TPver" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    __context__.SourceCodeLine = 380;
    Functions.Delay (  (int) ( 10 ) ) ; 
    __context__.SourceCodeLine = 381;
    // Reads the current take and auto-list states, so the feedback is correct before the toggles
    // that invert it are enabled.
    TO_LIVECORE[ 1] .UpdateValue ( "SPtsl" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    __context__.SourceCodeLine = 382;
    Functions.Delay (  (int) ( 10 ) ) ; 
    __context__.SourceCodeLine = 383;
    TO_LIVECORE[ 1] .UpdateValue ( "SPslu" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    __context__.SourceCodeLine = 384;
    Functions.Delay (  (int) ( 10 ) ) ; 
    __context__.SourceCodeLine = 386;
    ushort __FN_FORSTART_VAL__2 = (ushort) ( 0 ) ;
    ushort __FN_FOREND_VAL__2 = (ushort)( 7 ); 
    int __FN_FORSTEP_VAL__2 = (int)( 1 ) ; 
    // Asks each screen, 0 to 7, whether it is in the list. The replies fill SCREEN_INTO_LIST_FB
    // slots 1 to 8.
    for ( REFRESH_ALL_COUNT  = __FN_FORSTART_VAL__2; (__FN_FORSTEP_VAL__2 > 0)  ? ( (REFRESH_ALL_COUNT  >= __FN_FORSTART_VAL__2) && (REFRESH_ALL_COUNT  <= __FN_FOREND_VAL__2) ) : ( (REFRESH_ALL_COUNT  <= __FN_FORSTART_VAL__2) && (REFRESH_ALL_COUNT  >= __FN_FOREND_VAL__2) ) ; REFRESH_ALL_COUNT  += (ushort)__FN_FORSTEP_VAL__2) 
      { 
      __context__.SourceCodeLine = 388;
      TO_LIVECORE[ 1] .UpdateValue ( Functions.ItoA (  (int) ( REFRESH_ALL_COUNT ) ) + ",SPscl" + Functions.Chr (  (int) ( 10 ) )  ) ; 
      __context__.SourceCodeLine = 389;
      Functions.Delay (  (int) ( 1 ) ) ; 
      __context__.SourceCodeLine = 386;
      } 
    
    __context__.SourceCodeLine = 391;
    ushort __FN_FORSTART_VAL__3 = (ushort) ( 0 ) ;
    ushort __FN_FOREND_VAL__3 = (ushort)( 7 ); 
    int __FN_FORSTEP_VAL__3 = (int)( 1 ) ; 
    // Asks each screen's enable state. Each reply also recounts NB_SCREEN_AVAILABLE_FB.
    for ( REFRESH_ALL_COUNT  = __FN_FORSTART_VAL__3; (__FN_FORSTEP_VAL__3 > 0)  ? ( (REFRESH_ALL_COUNT  >= __FN_FORSTART_VAL__3) && (REFRESH_ALL_COUNT  <= __FN_FOREND_VAL__3) ) : ( (REFRESH_ALL_COUNT  <= __FN_FORSTART_VAL__3) && (REFRESH_ALL_COUNT  >= __FN_FOREND_VAL__3) ) ; REFRESH_ALL_COUNT  += (ushort)__FN_FORSTEP_VAL__3) 
      { 
      __context__.SourceCodeLine = 393;
      TO_LIVECORE[ 1] .UpdateValue ( Functions.ItoA (  (int) ( REFRESH_ALL_COUNT ) ) + ",SPise" + Functions.Chr (  (int) ( 10 ) )  ) ; 
      __context__.SourceCodeLine = 394;
      Functions.Delay (  (int) ( 1 ) ) ; 
      __context__.SourceCodeLine = 391;
      } 
    
    __context__.SourceCodeLine = 396;
    ushort __FN_FORSTART_VAL__4 = (ushort) ( 0 ) ;
    ushort __FN_FOREND_VAL__4 = (ushort)( 7 ); 
    int __FN_FORSTEP_VAL__4 = (int)( 1 ) ; 
    // Requests all 16 label characters for outputs 0 to 7. The 200 ms pause after each output
    // gives about 1.6 s for the label replies.
    for ( REFRESH_ALL_COUNT  = __FN_FORSTART_VAL__4; (__FN_FORSTEP_VAL__4 > 0)  ? ( (REFRESH_ALL_COUNT  >= __FN_FORSTART_VAL__4) && (REFRESH_ALL_COUNT  <= __FN_FOREND_VAL__4) ) : ( (REFRESH_ALL_COUNT  <= __FN_FORSTART_VAL__4) && (REFRESH_ALL_COUNT  >= __FN_FOREND_VAL__4) ) ; REFRESH_ALL_COUNT  += (ushort)__FN_FORSTEP_VAL__4) 
      { 
      __context__.SourceCodeLine = 398;
      GET_OUTPUT_LABEL (  __context__ , REFRESH_ALL_COUNT) ; 
      __context__.SourceCodeLine = 399;
      Functions.Delay (  (int) ( 20 ) ) ; 
      __context__.SourceCodeLine = 396;
      } 
    
    __context__.SourceCodeLine = 401;
    ushort __FN_FORSTART_VAL__5 = (ushort) ( 0 ) ;
    ushort __FN_FOREND_VAL__5 = (ushort)( 7 ); 
    int __FN_FORSTEP_VAL__5 = (int)( 1 ) ; 
    // Asks the HDCP state of outputs 0 to 7.
    for ( REFRESH_ALL_COUNT  = __FN_FORSTART_VAL__5; (__FN_FORSTEP_VAL__5 > 0)  ? ( (REFRESH_ALL_COUNT  >= __FN_FORSTART_VAL__5) && (REFRESH_ALL_COUNT  <= __FN_FOREND_VAL__5) ) : ( (REFRESH_ALL_COUNT  <= __FN_FORSTART_VAL__5) && (REFRESH_ALL_COUNT  >= __FN_FOREND_VAL__5) ) ; REFRESH_ALL_COUNT  += (ushort)__FN_FORSTEP_VAL__5) 
      { 
      __context__.SourceCodeLine = 403;
      TO_LIVECORE[ 1] .UpdateValue ( Functions.ItoA (  (int) ( REFRESH_ALL_COUNT ) ) + ",OUihc" + Functions.Chr (  (int) ( 10 ) )  ) ; 
      __context__.SourceCodeLine = 404;
      Functions.Delay (  (int) ( 1 ) ) ; 
      __context__.SourceCodeLine = 401;
      } 
    
    __context__.SourceCodeLine = 407;
    // Waits 1 s so the last replies can be parsed before the licence decides readiness.
    Functions.Delay (  (int) ( 100 ) ) ; 
    __context__.SourceCodeLine = 408;
    // When the licence input is high, the next module is chained through NEXT_MODULE_REFRESH_OS
    // and MODULE_READY is set to 1. When it is low, MODULE_READY is set to 0.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( LICENCE_VALIDITY_FB  .Value == 1))  ) ) 
      { 
      __context__.SourceCodeLine = 410;
      MESSAGE_TXT[ 1] .UpdateValue ( "Module general initialized"  ) ; 
      __context__.SourceCodeLine = 411;
      Functions.Pulse ( 1, NEXT_MODULE_REFRESH_OS ) ; 
      __context__.SourceCodeLine = 412;
      MODULE_READY  = (ushort) ( 1 ) ; 
      } 
    
    else 
      { 
      __context__.SourceCodeLine = 416;
      MESSAGE_TXT[ 1] .UpdateValue ( "Module general initialized but licence is not valid"  ) ; 
      __context__.SourceCodeLine = 417;
      MODULE_READY  = (ushort) ( 0 ) ; 
      } 
    
    __context__.SourceCodeLine = 419;
    // Another 1 s before the busy output drops, so a licence push waiting on it does not act at
    // once.
    Functions.Delay (  (int) ( 100 ) ) ; 
    __context__.SourceCodeLine = 420;
    // Clearing this releases any LICENCE_VALIDITY_FB handler polling in its wait loop.
    REFRESH_IN_PROGRESS_FB  .Value = (ushort) ( 0 ) ; 
    
    }
    
/// <summary>
/// Rising edge on REFRESH_ALL always runs the full INIT_MODULE sequence, whatever MODULE_READY
/// holds.
/// </summary>
object REFRESH_ALL_OnPush_0 ( Object __EventInfo__ )
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
    __context__.SourceCodeLine = 429;
    INIT_MODULE (  __context__  ) ; 
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
/// <summary>
/// Rising edge on the licence input. After any refresh in progress, it runs INIT_MODULE if the
/// module is not ready. Otherwise it only passes the chain on by pulsing NEXT_MODULE_REFRESH_OS for
/// 10 ms.
/// </summary>
object LICENCE_VALIDITY_FB_OnPush_1 ( Object __EventInfo__ )
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
    __context__.SourceCodeLine = 434;
    // Polls every 500 ms until REFRESH_IN_PROGRESS_FB drops, so this decision uses the
    // MODULE_READY value left by a completed refresh.
    while ( Functions.TestForTrue  ( ( Functions.BoolToInt ( REFRESH_IN_PROGRESS_FB  .Value == 1))  ) ) 
      { 
      __context__.SourceCodeLine = 436;
      Functions.Delay (  (int) ( 50 ) ) ; 
      __context__.SourceCodeLine = 434;
      } 
    
    __context__.SourceCodeLine = 438;
    // MODULE_READY 0 means no refresh has yet ended with the licence high, so a new one is
    // started. It sets readiness itself if the licence is still high.
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( MODULE_READY == 0))  ) ) 
      { 
      __context__.SourceCodeLine = 439;
      INIT_MODULE (  __context__  ) ; 
      } 
    
    else 
      { 
      __context__.SourceCodeLine = 441;
      Functions.Pulse ( 1, NEXT_MODULE_REFRESH_OS ) ; 
      } 
    
    
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
/// <summary>
/// Sends the device type query. The reply updates DEVICE_TYPE$ through the DEV branch.
/// </summary>
object TYPE_RQ_PB_OnPush_2 ( Object __EventInfo__ )
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
    __context__.SourceCodeLine = 444;
    TO_LIVECORE[ 1] .UpdateValue ( "?" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    
    
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
/// <summary>
/// Asks for the command set version again. The reply goes to CMD_SET_VER$.
/// </summary>
object CMD_SET_VER_RQ_PB_OnPush_3 ( Object __EventInfo__ )
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
    __context__.SourceCodeLine = 445;
    TO_LIVECORE[ 1] .UpdateValue ( "0,TPver" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    
    
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
/// <summary>
/// Sends both version queries in one write, LF-separated. The two replies update UPDATER_VER$ and
/// BUILD_VER$ independently.
/// </summary>
object UPDATER_VER_RQ_PB_OnPush_4 ( Object __EventInfo__ )
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
    __context__.SourceCodeLine = 446;
    TO_LIVECORE[ 1] .UpdateValue ( "0,VEupd" + Functions.Chr (  (int) ( 10 ) ) + "0,TPbui" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    
    
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
/// <summary>
/// Asks for the controller count again. The reply updates CONTROLERS_COUNT_FB.
/// </summary>
object CONTROLERS_COUNT_RQ_PB_OnPush_5 ( Object __EventInfo__ )
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
    __context__.SourceCodeLine = 447;
    TO_LIVECORE[ 1] .UpdateValue ( "0,TPcon" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    
    
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
/// <summary>
/// Sends a fixed command string; nothing is parsed or changed in return.
/// </summary>
object SHUTDOWN_PB_OnPush_6 ( Object __EventInfo__ )
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
    __context__.SourceCodeLine = 450;
    TO_LIVECORE[ 1] .UpdateValue ( "0,1PCsht" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    
    
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
/// <summary>
/// Same as the shutdown push but with the 2PCsht string.
/// </summary>
object SLEEP_PB_OnPush_7 ( Object __EventInfo__ )
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
    __context__.SourceCodeLine = 452;
    TO_LIVECORE[ 1] .UpdateValue ( "0,2PCsht" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    
    
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
/// <summary>
/// Sends the 1PCreb command string, with no reply handling.
/// </summary>
object REBOOT_PB_OnPush_8 ( Object __EventInfo__ )
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
    __context__.SourceCodeLine = 454;
    TO_LIVECORE[ 1] .UpdateValue ( "0,1PCreb" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    
    
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
/// <summary>
/// Flips the auto screen list mode. The command sent is the opposite of the state last reported on
/// AUTO_SCREEN_LIST_FB, so a correct value depends on an earlier SPslu reply.
/// </summary>
object AUTO_SCREEN_LIST_TOGGLE_OnPush_10 ( Object __EventInfo__ )
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
    __context__.SourceCodeLine = 462;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( MODULE_READY == 1))  ) ) 
      { 
      __context__.SourceCodeLine = 464;
      // Feedback 1 sends "0SPslu" and anything else sends "1SPslu". The output changes only when
      // the device's SPslu reply arrives.
      if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( AUTO_SCREEN_LIST_FB[ 1] .Value == 1))  ) ) 
        { 
        __context__.SourceCodeLine = 465;
        TO_LIVECORE[ 1] .UpdateValue ( "0SPslu" + Functions.Chr (  (int) ( 10 ) )  ) ; 
        } 
      
      else 
        { 
        __context__.SourceCodeLine = 467;
        TO_LIVECORE[ 1] .UpdateValue ( "1SPslu" + Functions.Chr (  (int) ( 10 ) )  ) ; 
        } 
      
      } 
    
    else 
      { 
      __context__.SourceCodeLine = 470;
      MESSAGE_TXT[ 1] .UpdateValue ( "Module general not initialized"  ) ; 
      } 
    
    
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
/// <summary>
/// Always sends "1SPtsl". Unlike the two list toggles, it sends without checking MODULE_READY.
/// </summary>
object LIST_TAKE_PB_OnPush_9 ( Object __EventInfo__ )
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
    __context__.SourceCodeLine = 457;
    TO_LIVECORE[ 1] .UpdateValue ( "1SPtsl" + Functions.Chr (  (int) ( 10 ) )  ) ; 
    
    
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
/// <summary>
/// Toggles one screen's place in the list. It acts only when the module is ready and that screen's
/// enable state is exactly 1, sending the zero-based screen index with the opposite of its current
/// SCREEN_INTO_LIST_FB value.
/// </summary>
object SCREEN_INTO_LIST_TOGGLE_OnPush_11 ( Object __EventInfo__ )
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
    __context__.SourceCodeLine = 475;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( MODULE_READY == 1))  ) ) 
      { 
      __context__.SourceCodeLine = 477;
      // The 1-based index of the pressed toggle, 1 to 8, which matches the 1-based feedback arrays
      // read next.
      ASKED_SCREEN  = (ushort) ( Functions.GetLastModifiedArrayIndex( __SignalEventArg__ ) ) ; 
      __context__.SourceCodeLine = 478;
      if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SCREEN_IS_ENABLE_FB[ ASKED_SCREEN ] == 1))  ) ) 
        { 
        __context__.SourceCodeLine = 480;
        if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( SCREEN_INTO_LIST_FB[ ASKED_SCREEN ].Value == 1))  ) ) 
          { 
          __context__.SourceCodeLine = 481;
          // Toggle 3 with feedback 1 sends "2,0SPscl". With feedback 0 it sends "2,1SPscl".
          TO_LIVECORE[ 1] .UpdateValue ( Functions.ItoA (  (int) ( (ASKED_SCREEN - 1) ) ) + ",0SPscl" + Functions.Chr (  (int) ( 10 ) )  ) ; 
          } 
        
        else 
          { 
          __context__.SourceCodeLine = 483;
          TO_LIVECORE[ 1] .UpdateValue ( Functions.ItoA (  (int) ( (ASKED_SCREEN - 1) ) ) + ",1SPscl" + Functions.Chr (  (int) ( 10 ) )  ) ; 
          } 
        
        } 
      
      else 
        { 
        __context__.SourceCodeLine = 486;
        MESSAGE_TXT[ 1] .UpdateValue ( "Screen not available or not enable"  ) ; 
        } 
      
      } 
    
    else 
      { 
      __context__.SourceCodeLine = 489;
      MESSAGE_TXT[ 1] .UpdateValue ( "Module general not initialized"  ) ; 
      } 
    
    
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
/// <summary>
/// Runs on each change of the reply buffer. Parsing starts only if no parse is already running;
/// text arriving meanwhile is handled by the running loop's next pass.
/// </summary>
object FROM_LIVECORE_OnChange_12 ( Object __EventInfo__ )
    { 
    SignalEventArgs __SignalEventArg__ = (SignalEventArgs)__EventInfo__;
    try
    {
    SplusExecutionContext __context__ = SplusThreadStartCode(__SignalEventArg__);
    __context__.SourceCodeLine = 494;
    if ( Functions.TestForTrue  ( ( Functions.BoolToInt ( TRAITE_BUFFER_IN_PROGRESS == 0))  ) ) 
      { 
      __context__.SourceCodeLine = 495;
      TRAITE_RX (  __context__  ) ; 
      } 
    
    
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( __SignalEventArg__ ); }
    return this;
    }
    
/// <summary>
/// Startup values. Clears readiness tracking, sets the Beta threshold and empties label slots 1 to
/// 8 with their validity flags. It needs the arrays created in LogosSplusInitialize.
/// </summary>
public override object FunctionMain (  object __obj__ ) 
    { 
    try
    {
        SplusExecutionContext __context__ = SplusFunctionMainStartCode();
        
        __context__.SourceCodeLine = 503;
        MEM_MACHINE_READY  = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 504;
        NEXT_MACHINE_READY_CALL_REFRESH  = (ushort) ( 0 ) ; 
        __context__.SourceCodeLine = 505;
        // Version words above this value are shown as Beta in TRAITE_RX.
        VER_WORD_LIMITE_BETA  = (uint) ( 2147483648 ) ; 
        __context__.SourceCodeLine = 506;
        ushort __FN_FORSTART_VAL__1 = (ushort) ( 1 ) ;
        ushort __FN_FOREND_VAL__1 = (ushort)( 8 ); 
        int __FN_FORSTEP_VAL__1 = (int)( 1 ) ; 
        // Only slots 1 to 8 are cleared, since every name and validity array is 1-based with slot
        // 0 unused.
        for ( REFRESH_ALL_COUNT  = __FN_FORSTART_VAL__1; (__FN_FORSTEP_VAL__1 > 0)  ? ( (REFRESH_ALL_COUNT  >= __FN_FORSTART_VAL__1) && (REFRESH_ALL_COUNT  <= __FN_FOREND_VAL__1) ) : ( (REFRESH_ALL_COUNT  <= __FN_FORSTART_VAL__1) && (REFRESH_ALL_COUNT  >= __FN_FOREND_VAL__1) ) ; REFRESH_ALL_COUNT  += (ushort)__FN_FORSTEP_VAL__1) 
          { 
          __context__.SourceCodeLine = 508;
          MEM_OUT_NAME_VALIDITY[ REFRESH_ALL_COUNT]  = (ushort) ( 0 ) ; 
          __context__.SourceCodeLine = 509;
          MEM_OUTPUT_NAME [ REFRESH_ALL_COUNT]  .UpdateValue ( ""  ) ; 
          __context__.SourceCodeLine = 506;
          } 
        
        
    }
    catch(Exception __e__) { ObjectCatchHandler(__e__); }
    finally { ObjectFinallyHandler( ); }
    return __obj__;
    }
    
/// <summary>
/// Creates every buffer and I/O object, registers each under its join index, and attaches the
/// handlers. Handlers can fire only after this.
/// </summary>
public override void LogosSplusInitialize()
{
    _SplusNVRAM = new SplusNVRAM( this );
    
    // Size 9 so that 1-based indices 1 to 8 can be used directly.
    SCREEN_IS_ENABLE_FB  = new ushort[ 9 ];
    MEM_OUT_NAME_VALIDITY  = new ushort[ 9 ];
    
    REFRESH_DATA_TO_SEND = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 250, this );
    STRING_TO_PARSE = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 50, this );
    // 1000 characters, larger than the 50-character line buffer, so it can take the cut-off head
    // of any line.
    TRASH = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 1000, this );
    LEFT_PART_NAME = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 16, this );
    RIGHT_PART_NAME = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 16, this );
    MEM_OUTPUT_NAME  = new CrestronString[ 9 ];
    
    for( uint i = 0; i < 9; i++ )
        MEM_OUTPUT_NAME [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 16, this );
    MEM_SCREEN_NAME  = new CrestronString[ 9 ];
    
    for( uint i = 0; i < 9; i++ )
        MEM_SCREEN_NAME [i] = new CrestronString( Crestron.Logos.SplusObjects.CrestronStringEncoding.eEncodingASCII, 16, this );
    FROM_LIVECORE = new InOutArray<BufferInput>( 1, this );
    for( uint i = 0; i < 1; i++ )
    {
        // The buffer keeps up to 5000 characters of unparsed reply text between change events.
        FROM_LIVECORE[i+1] = new BufferInput( FROM_LIVECORE__AnalogSerialInput__ + i, FROM_LIVECORE__AnalogSerialInput__, 5000, this );
        m_StringInputList.Add( FROM_LIVECORE__AnalogSerialInput__ + i, FROM_LIVECORE[i+1] );
    }
    
    TO_LIVECORE = new InOutArray<StringOutput>( 1, this );
    for( uint i = 0; i < 1; i++ )
    {
        TO_LIVECORE[i+1] = new StringOutput( TO_LIVECORE__AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( TO_LIVECORE__AnalogSerialOutput__ + i, TO_LIVECORE[i+1] );
    }
    
    
    REFRESH_ALL = new DigitalInput( REFRESH_ALL__DigitalInput__, this );
    m_DigitalInputList.Add( REFRESH_ALL__DigitalInput__, REFRESH_ALL );
    
    LICENCE_VALIDITY_FB = new DigitalInput( LICENCE_VALIDITY_FB__DigitalInput__, this );
    m_DigitalInputList.Add( LICENCE_VALIDITY_FB__DigitalInput__, LICENCE_VALIDITY_FB );
    
    TYPE_RQ_PB = new DigitalInput( TYPE_RQ_PB__DigitalInput__, this );
    m_DigitalInputList.Add( TYPE_RQ_PB__DigitalInput__, TYPE_RQ_PB );
    
    CMD_SET_VER_RQ_PB = new DigitalInput( CMD_SET_VER_RQ_PB__DigitalInput__, this );
    m_DigitalInputList.Add( CMD_SET_VER_RQ_PB__DigitalInput__, CMD_SET_VER_RQ_PB );
    
    UPDATER_VER_RQ_PB = new DigitalInput( UPDATER_VER_RQ_PB__DigitalInput__, this );
    m_DigitalInputList.Add( UPDATER_VER_RQ_PB__DigitalInput__, UPDATER_VER_RQ_PB );
    
    CONTROLERS_COUNT_RQ_PB = new DigitalInput( CONTROLERS_COUNT_RQ_PB__DigitalInput__, this );
    m_DigitalInputList.Add( CONTROLERS_COUNT_RQ_PB__DigitalInput__, CONTROLERS_COUNT_RQ_PB );
    
    SHUTDOWN_PB = new DigitalInput( SHUTDOWN_PB__DigitalInput__, this );
    m_DigitalInputList.Add( SHUTDOWN_PB__DigitalInput__, SHUTDOWN_PB );
    
    SLEEP_PB = new DigitalInput( SLEEP_PB__DigitalInput__, this );
    m_DigitalInputList.Add( SLEEP_PB__DigitalInput__, SLEEP_PB );
    
    REBOOT_PB = new DigitalInput( REBOOT_PB__DigitalInput__, this );
    m_DigitalInputList.Add( REBOOT_PB__DigitalInput__, REBOOT_PB );
    
    AUTO_SCREEN_LIST_TOGGLE = new DigitalInput( AUTO_SCREEN_LIST_TOGGLE__DigitalInput__, this );
    m_DigitalInputList.Add( AUTO_SCREEN_LIST_TOGGLE__DigitalInput__, AUTO_SCREEN_LIST_TOGGLE );
    
    LIST_TAKE_PB = new DigitalInput( LIST_TAKE_PB__DigitalInput__, this );
    m_DigitalInputList.Add( LIST_TAKE_PB__DigitalInput__, LIST_TAKE_PB );
    
    // Every toggle gets consecutive indices from its constant. The shared handler learns which one
    // fired from the event's array index.
    SCREEN_INTO_LIST_TOGGLE = new InOutArray<DigitalInput>( 8, this );
    for( uint i = 0; i < 8; i++ )
    {
        SCREEN_INTO_LIST_TOGGLE[i+1] = new DigitalInput( SCREEN_INTO_LIST_TOGGLE__DigitalInput__ + i, SCREEN_INTO_LIST_TOGGLE__DigitalInput__, this );
        m_DigitalInputList.Add( SCREEN_INTO_LIST_TOGGLE__DigitalInput__ + i, SCREEN_INTO_LIST_TOGGLE[i+1] );
    }
    
    
    REFRESH_IN_PROGRESS_FB = new DigitalOutput( REFRESH_IN_PROGRESS_FB__DigitalOutput__, this );
    m_DigitalOutputList.Add( REFRESH_IN_PROGRESS_FB__DigitalOutput__, REFRESH_IN_PROGRESS_FB );
    
    NEXT_MODULE_REFRESH_OS = new DigitalOutput( NEXT_MODULE_REFRESH_OS__DigitalOutput__, this );
    m_DigitalOutputList.Add( NEXT_MODULE_REFRESH_OS__DigitalOutput__, NEXT_MODULE_REFRESH_OS );
    
    REFRESH_ALL_BY_MACHINE_STATUS_OS = new DigitalOutput( REFRESH_ALL_BY_MACHINE_STATUS_OS__DigitalOutput__, this );
    m_DigitalOutputList.Add( REFRESH_ALL_BY_MACHINE_STATUS_OS__DigitalOutput__, REFRESH_ALL_BY_MACHINE_STATUS_OS );
    
    OUTPUT_HDCP_STATE_FB = new InOutArray<DigitalOutput>( 8, this );
    for( uint i = 0; i < 8; i++ )
    {
        OUTPUT_HDCP_STATE_FB[i+1] = new DigitalOutput( OUTPUT_HDCP_STATE_FB__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( OUTPUT_HDCP_STATE_FB__DigitalOutput__ + i, OUTPUT_HDCP_STATE_FB[i+1] );
    }
    
    SCREEN_INTO_LIST_FB = new InOutArray<DigitalOutput>( 8, this );
    for( uint i = 0; i < 8; i++ )
    {
        SCREEN_INTO_LIST_FB[i+1] = new DigitalOutput( SCREEN_INTO_LIST_FB__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( SCREEN_INTO_LIST_FB__DigitalOutput__ + i, SCREEN_INTO_LIST_FB[i+1] );
    }
    
    AUTO_SCREEN_LIST_FB = new InOutArray<DigitalOutput>( 1, this );
    for( uint i = 0; i < 1; i++ )
    {
        AUTO_SCREEN_LIST_FB[i+1] = new DigitalOutput( AUTO_SCREEN_LIST_FB__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( AUTO_SCREEN_LIST_FB__DigitalOutput__ + i, AUTO_SCREEN_LIST_FB[i+1] );
    }
    
    LIST_TAKE_FB = new InOutArray<DigitalOutput>( 1, this );
    for( uint i = 0; i < 1; i++ )
    {
        LIST_TAKE_FB[i+1] = new DigitalOutput( LIST_TAKE_FB__DigitalOutput__ + i, this );
        m_DigitalOutputList.Add( LIST_TAKE_FB__DigitalOutput__ + i, LIST_TAKE_FB[i+1] );
    }
    
    DEVICE_TYPE__DOLLAR__ = new StringOutput( DEVICE_TYPE__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( DEVICE_TYPE__DOLLAR____AnalogSerialOutput__, DEVICE_TYPE__DOLLAR__ );
    
    CMD_SET_VER__DOLLAR__ = new StringOutput( CMD_SET_VER__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( CMD_SET_VER__DOLLAR____AnalogSerialOutput__, CMD_SET_VER__DOLLAR__ );
    
    UPDATER_VER__DOLLAR__ = new StringOutput( UPDATER_VER__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( UPDATER_VER__DOLLAR____AnalogSerialOutput__, UPDATER_VER__DOLLAR__ );
    
    BUILD_VER__DOLLAR__ = new StringOutput( BUILD_VER__DOLLAR____AnalogSerialOutput__, this );
    m_StringOutputList.Add( BUILD_VER__DOLLAR____AnalogSerialOutput__, BUILD_VER__DOLLAR__ );
    
    LIVECORE_STATUS_FB = new AnalogOutput( LIVECORE_STATUS_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( LIVECORE_STATUS_FB__AnalogSerialOutput__, LIVECORE_STATUS_FB );
    
    CONTROLERS_COUNT_FB = new AnalogOutput( CONTROLERS_COUNT_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( CONTROLERS_COUNT_FB__AnalogSerialOutput__, CONTROLERS_COUNT_FB );
    
    NB_SCREEN_AVAILABLE_FB = new AnalogOutput( NB_SCREEN_AVAILABLE_FB__AnalogSerialOutput__, this );
    m_AnalogOutputList.Add( NB_SCREEN_AVAILABLE_FB__AnalogSerialOutput__, NB_SCREEN_AVAILABLE_FB );
    
    OUTPUT_NAME_FB = new InOutArray<StringOutput>( 8, this );
    for( uint i = 0; i < 8; i++ )
    {
        OUTPUT_NAME_FB[i+1] = new StringOutput( OUTPUT_NAME_FB__AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( OUTPUT_NAME_FB__AnalogSerialOutput__ + i, OUTPUT_NAME_FB[i+1] );
    }
    
    MESSAGE_TXT = new InOutArray<StringOutput>( 1, this );
    for( uint i = 0; i < 1; i++ )
    {
        MESSAGE_TXT[i+1] = new StringOutput( MESSAGE_TXT__AnalogSerialOutput__ + i, this );
        m_StringOutputList.Add( MESSAGE_TXT__AnalogSerialOutput__ + i, MESSAGE_TXT[i+1] );
    }
    
    
    // Each handler is bound to the rising edge (OnDigitalPush), so a release causes no action.
    REFRESH_ALL.OnDigitalPush.Add( new InputChangeHandlerWrapper( REFRESH_ALL_OnPush_0, false ) );
    LICENCE_VALIDITY_FB.OnDigitalPush.Add( new InputChangeHandlerWrapper( LICENCE_VALIDITY_FB_OnPush_1, false ) );
    TYPE_RQ_PB.OnDigitalPush.Add( new InputChangeHandlerWrapper( TYPE_RQ_PB_OnPush_2, false ) );
    CMD_SET_VER_RQ_PB.OnDigitalPush.Add( new InputChangeHandlerWrapper( CMD_SET_VER_RQ_PB_OnPush_3, false ) );
    UPDATER_VER_RQ_PB.OnDigitalPush.Add( new InputChangeHandlerWrapper( UPDATER_VER_RQ_PB_OnPush_4, false ) );
    CONTROLERS_COUNT_RQ_PB.OnDigitalPush.Add( new InputChangeHandlerWrapper( CONTROLERS_COUNT_RQ_PB_OnPush_5, false ) );
    SHUTDOWN_PB.OnDigitalPush.Add( new InputChangeHandlerWrapper( SHUTDOWN_PB_OnPush_6, false ) );
    SLEEP_PB.OnDigitalPush.Add( new InputChangeHandlerWrapper( SLEEP_PB_OnPush_7, false ) );
    REBOOT_PB.OnDigitalPush.Add( new InputChangeHandlerWrapper( REBOOT_PB_OnPush_8, false ) );
    AUTO_SCREEN_LIST_TOGGLE.OnDigitalPush.Add( new InputChangeHandlerWrapper( AUTO_SCREEN_LIST_TOGGLE_OnPush_10, false ) );
    LIST_TAKE_PB.OnDigitalPush.Add( new InputChangeHandlerWrapper( LIST_TAKE_PB_OnPush_9, false ) );
    // The same handler serves all eight screen toggles.
    for( uint i = 0; i < 8; i++ )
        SCREEN_INTO_LIST_TOGGLE[i+1].OnDigitalPush.Add( new InputChangeHandlerWrapper( SCREEN_INTO_LIST_TOGGLE_OnPush_11, false ) );
        
    for( uint i = 0; i < 1; i++ )
        FROM_LIVECORE[i+1].OnSerialChange.Add( new InputChangeHandlerWrapper( FROM_LIVECORE_OnChange_12, false ) );
        
    
    // Registers the empty NVRAM structure's attributes before it is assigned to NVRAM.
    _SplusNVRAM.PopulateCustomAttributeList( true );
    
    NVRAM = _SplusNVRAM;
    
}

/// <summary>
/// No extra setup is done here.
/// </summary>
public override void LogosSimplSharpInitialize()
{
    
    
}

/// <summary>
/// Passes instance name, reference ID and string encoding to the base unchanged.
/// </summary>
public UserModuleClass_LIVECORE_GENERAL_PL_V3_00 ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}


}

}
