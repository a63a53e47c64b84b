/*
 * Checks that one REFRESH_ALL push sends every query in a fixed order. Push waits for the whole
 * refresh, so the elapsed time, at least 5.4 s, is what the module's delays add up to.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Xunit;

public class RefreshTests
{
    [Fact]
    public void RefreshAllQueriesEverythingInTurnWithTheCodesDelays()
    {
        Rig rig = new Rig();
        Stopwatch clock = Stopwatch.StartNew();
        rig.Push( Rig.REFRESH_ALL );
        Assert.True( clock.ElapsedMilliseconds >= 5400 );

        List<string> expected = new List<string> { "?\n", "?\n" };
        expected.AddRange( Enumerable.Range( 0, 6 ).Select( n => "0," + n + ",PCmac\n" ) );
        expected.AddRange( new[] { "PCdgs\n", "0,TPcon\n", "0,\n", "0,VEupd\n", "0,TPbui\n", "0,TPver\n", "SPtsl\n", "SPslu\n" } );
        expected.AddRange( Enumerable.Range( 0, 8 ).Select( n => n + ",SPscl\n" ) );
        expected.AddRange( Enumerable.Range( 0, 8 ).Select( n => n + ",SPise\n" ) );
        // For each of the 8 outputs, its 16 label queries, positions 0 to 15, arrive together as
        // one TO_LIVECORE value.
        expected.AddRange( Enumerable.Range( 0, 8 ).Select( n => string.Concat( Enumerable.Range( 0, 16 ).Select( p => n + "," + p + ",LBOut\n" ) ) ) );
        expected.AddRange( Enumerable.Range( 0, 8 ).Select( n => n + ",OUihc\n" ) );
        Assert.Equal( expected, rig.Sent );

        Assert.Equal( "Module general initializing", rig.Strings( Rig.MESSAGE_TXT ).First() );
        Assert.Equal( new[] { "1", "0" }, rig.Digitals( Rig.REFRESH_IN_PROGRESS_FB ) );
        // The last output set is REFRESH_IN_PROGRESS_FB going low, after the final query.
        Assert.Same( rig.Module.m_DigitalOutputList[Rig.REFRESH_IN_PROGRESS_FB], rig.LastSignal );
    }
}
