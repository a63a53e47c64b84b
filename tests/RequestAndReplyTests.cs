/*
 * Each test builds its own Rig, pushes one request input or hands replies to FROM_LIVECORE, and
 * then compares the full list of values heard on an output, so every value the module set must
 * match and not only the last one. Replies end with CR LF; several lines may share one chunk, and
 * one line may be split over two chunks.
 */
using System;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// The requests and replies that need no refresh, and the rules they rest on.
/// </summary>
public class RequestAndReplyTests
{
    [Fact]
    public void StartLeavesLabelSlotsEmptyAndSetsTheBetaThresholdAt2To31()
    {
        Rig rig = new Rig();
        rig.Reply( "LBOut0,1,66\r\n" );
        // A character for position 1 of an empty label sets no label output.
        Assert.Empty( rig.Strings( Rig.OUTPUT_NAME_FB_1 ) );
        // 2147483648 is 2^31 and still shows as a release, with 128 taken from the high byte of
        // the high word; 2^31 + 1 shows as Beta 0.0.1, decoding the 1 by which it exceeds 2^31.
        rig.Reply( "VEupd0,2147483648\r\n" );
        rig.Reply( "VEupd0,2147483649\r\n" );
        Assert.Equal( new[] { "Release 128.0.0", "Beta 0.0.1" }, rig.Strings( Rig.UPDATER_VER ) );
    }

    [Fact]
    public void DeviceTypeIsAskedAndReadFromTheCodeTable()
    {
        Rig rig = new Rig();
        rig.Push( Rig.TYPE_RQ_PB );
        Assert.Equal( new[] { "?\n" }, rig.Sent );
        // DEV105 names NXT1604-4K in the module's code table.
        rig.Reply( "DEV105\r\n" );
        Assert.Equal( new[] { "NXT1604-4K" }, rig.Strings( Rig.DEVICE_TYPE ) );
    }

    [Fact]
    public void RepliesWithAnUnknownCodeOrKeywordChangeNothing()
    {
        Rig rig = new Rig();
        rig.Reply( "DEV117\r\n" );
        rig.Reply( "DEV200\r\n" );
        rig.Reply( "XYZ1\r\n" );
        // DEV117 sets the type; after it, DEV200 and the unknown keyword XYZ set nothing, as
        // LastSignal confirms.
        Assert.Equal( new[] { "NXT0804-4K" }, rig.Strings( Rig.DEVICE_TYPE ) );
        Assert.Same( rig.Module.m_StringOutputList[Rig.DEVICE_TYPE], rig.LastSignal );
    }

    [Fact]
    public void CommandSetVersionIsAskedAndShownAsText()
    {
        Rig rig = new Rig();
        rig.Push( Rig.CMD_SET_VER_RQ_PB );
        Assert.Equal( new[] { "0,TPver\n" }, rig.Sent );
        rig.Reply( "TPver0,2.4.1\r\n" );
        Assert.Equal( new[] { "2.4.1" }, rig.Strings( Rig.CMD_SET_VER ) );
    }

    [Fact]
    public void UpdaterAndBuildVersionsAreAskedTogetherAndDecoded()
    {
        Rig rig = new Rig();
        rig.Push( Rig.UPDATER_VER_RQ_PB );
        // One push sends both queries, joined in a single string.
        Assert.Equal( new[] { "0,VEupd\n0,TPbui\n" }, rig.Sent );
        // 65539 is 0x00010003: the high word 1 gives 0.1 and the low word 3 the last part, giving
        // Release 0.1.3; 2147549187 is 2^31 + 65539, hence Beta 0.1.3.
        rig.Reply( "VEupd0,65539\r\n" );
        rig.Reply( "TPbui0,2147549187\r\n" );
        Assert.Equal( new[] { "Release 0.1.3" }, rig.Strings( Rig.UPDATER_VER ) );
        Assert.Equal( new[] { "Beta 0.1.3" }, rig.Strings( Rig.BUILD_VER ) );
    }

    [Fact]
    public void ControllerCountIsAskedAndShown()
    {
        Rig rig = new Rig();
        rig.Push( Rig.CONTROLERS_COUNT_RQ_PB );
        Assert.Equal( new[] { "0,TPcon\n" }, rig.Sent );
        rig.Reply( "TPcon0,3\r\n" );
        Assert.Equal( new[] { "3" }, rig.Analogs( Rig.CONTROLERS_COUNT_FB ) );
    }

    [Fact]
    public void PowerButtonsSendShutdownSleepAndReboot()
    {
        Rig rig = new Rig();
        rig.Push( Rig.SHUTDOWN_PB );
        rig.Push( Rig.SLEEP_PB );
        rig.Push( Rig.REBOOT_PB );
        // Shutdown and sleep share PCsht and are told apart by 1 and 2.
        Assert.Equal( new[] { "0,1PCsht\n", "0,2PCsht\n", "0,1PCreb\n" }, rig.Sent );
    }

    [Fact]
    public void ListTakeIsSentAndItsStateShown()
    {
        Rig rig = new Rig();
        rig.Push( Rig.LIST_TAKE_PB );
        Assert.Equal( new[] { "1SPtsl\n" }, rig.Sent );
        rig.Reply( "SPtsl1\r\n" );
        Assert.Equal( new[] { "1" }, rig.Digitals( Rig.LIST_TAKE_FB ) );
    }

    [Fact]
    public void AvailableScreensAreCounted()
    {
        Rig rig = new Rig();
        rig.Reply( "SPise0,1\r\n" );
        rig.Reply( "SPise3,2\r\n" );
        rig.Reply( "SPise5,0\r\n" );
        // Screens 0 and 3 raise the count; screen 5, reported 0, adds nothing, though the count of
        // 2 is still set again.
        Assert.Equal( new[] { "1", "2", "2" }, rig.Analogs( Rig.NB_SCREEN_AVAILABLE_FB ) );
    }

    [Fact]
    public void OutputLabelsAreBuiltACharacterAtATime()
    {
        Rig rig = new Rig();
        rig.Reply( "LBOut1,0,65\r\n" );
        rig.Reply( "LBOut1,1,66\r\n" );
        rig.Reply( "LBOut1,2,0\r\n" );
        // Each reply sets one character code at a position: 65 and 66 build AB, and a 0 after
        // characters is shown as CR.
        Assert.Equal( new[] { "A", "AB", "AB\r" }, rig.Strings( Rig.OUTPUT_NAME_FB_1 + 1 ) );

        rig.Reply( "LBOut2,0,0\r\n" );
        rig.Reply( "LBOut2,1,67\r\n" );
        // A 0 at position 0 gives No label, and a later character for that label is not shown.
        Assert.Equal( new[] { "No label" }, rig.Strings( Rig.OUTPUT_NAME_FB_1 + 2 ) );
    }

    [Fact]
    public void OutputLabelsKeepSixteenCharactersAtMost()
    {
        Rig rig = new Rig();
        // 17 replies with codes 97 to 113, a to q; only 16 characters are kept, so the q at
        // position 16 is dropped.
        for( int position = 0; position < 17; position++ )
            rig.Reply( "LBOut0," + position + "," + ( 97 + position ) + "\r\n" );
        string[] names = rig.Strings( Rig.OUTPUT_NAME_FB_1 );
        Assert.Equal( "abcdefghijklmnop", names[names.Length - 1] );
    }

    [Fact]
    public void AReturnToReadyStatusAfterADropAsksForARefreshOnce()
    {
        Rig rig = new Rig();
        rig.Reply( "PCdgs255\r\n" );
        rig.Reply( "PCdgs100\r\n" );
        rig.Reply( "PCdgs255\r\n" );
        rig.Reply( "PCdgs255\r\n" );
        Assert.Equal( new[] { "255", "100", "255", "255" }, rig.Analogs( Rig.LIVECORE_STATUS_FB ) );
        // Only the second 255, coming after the drop to 100, pulses the refresh request; the
        // repeated 255 pulses nothing.
        Assert.Equal( new[] { "1", "0" }, rig.Digitals( Rig.REFRESH_ALL_BY_MACHINE_STATUS_OS ) );
    }

    [Fact]
    public void NoRefreshIsAskedForTheFirstReadyStatusEvenAfterADrop()
    {
        Rig rig = new Rig();
        rig.Reply( "PCdgs100\r\n" );
        rig.Reply( "PCdgs255\r\n" );
        // The first 255 ever heard asks for no refresh, even though a lower status came before it.
        Assert.Empty( rig.Digitals( Rig.REFRESH_ALL_BY_MACHINE_STATUS_OS ) );
    }

    [Fact]
    public void OutputProtectionStateIsShownPerOutput()
    {
        Rig rig = new Rig();
        rig.Reply( "OUihc1,1\r\n" );
        // The first number picks the output, so output 1 lands on the join after
        // OUTPUT_HDCP_STATE_FB_1.
        Assert.Equal( new[] { "1" }, rig.Digitals( Rig.OUTPUT_HDCP_STATE_FB_1 + 1 ) );
    }

    [Fact]
    public void EveryLineOfAChunkIsParsed()
    {
        Rig rig = new Rig();
        rig.Reply( "SPslu1\r\nSPtsl1\r\n" );
        Assert.Equal( new[] { "1" }, rig.Digitals( Rig.AUTO_SCREEN_LIST_FB ) );
        Assert.Equal( new[] { "1" }, rig.Digitals( Rig.LIST_TAKE_FB ) );
    }

    [Fact]
    public async Task ALineSplitOverTwoChunksIsParsedOnceItsEndArrives()
    {
        Rig rig = new Rig();
        // The first chunk's parse ends and leaves its partial line in the buffer.
        await Task.Run( () => rig.Reply( "SPslu" ) ).WaitAsync( TimeSpan.FromSeconds( 5 ) );
        rig.Reply( "1\r\n" );
        Assert.Equal( new[] { "1" }, rig.Digitals( Rig.AUTO_SCREEN_LIST_FB ) );
    }
}
