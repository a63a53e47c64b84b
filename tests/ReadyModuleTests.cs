/*
 * Tests the list toggles on a module that a licence rise has made ready. IClassFixture builds one
 * ReadyModule for the whole class, so the three tests share its module and everything it has
 * heard. Each test therefore reads only the last value, or a count taken at its start, and never a
 * whole sequence.
 */
using System.Linq;
using Xunit;

/// <summary>
/// A module made ready by a licensed refresh: the licence rise refreshes it.
/// </summary>
public class ReadyModule
{
    public readonly Rig Rig = new Rig();

    public ReadyModule()
    {
        Rig.Set( Rig.LICENCE_VALIDITY_FB, 1 );
        // Lets the refresh started by the rise end before any test runs.
        Rig.Module.WaitForEvents();
    }
}

public class ReadyModuleTests : IClassFixture<ReadyModule>
{
    readonly Rig rig;

    public ReadyModuleTests( ReadyModule ready ) { rig = ready.Rig; }

    [Fact]
    public void AutoScreenListToggleSendsTheOppositeOfItsState()
    {
        rig.Push( Rig.AUTO_SCREEN_LIST_TOGGLE );
        Assert.Equal( "1SPslu\n", rig.Sent.Last() );
        rig.Reply( "SPslu1\r\n" );
        Assert.Equal( "1", rig.Digitals( Rig.AUTO_SCREEN_LIST_FB ).Last() );
        rig.Push( Rig.AUTO_SCREEN_LIST_TOGGLE );
        Assert.Equal( "0SPslu\n", rig.Sent.Last() );
    }

    [Fact]
    public void ScreenIntoListToggleSendsTheOppositeOfTheScreensState()
    {
        rig.Reply( "SPise2,1\r\n" );
        // Screen 2 must first be reported available by SPise; the toggle then sends the opposite
        // of that screen's list state.
        rig.Push( Rig.SCREEN_INTO_LIST_TOGGLE_1 + 2 );
        Assert.Equal( "2,1SPscl\n", rig.Sent.Last() );
        rig.Reply( "SPscl2,1\r\n" );
        Assert.Equal( "1", rig.Digitals( Rig.SCREEN_INTO_LIST_FB_1 + 2 ).Last() );
        rig.Push( Rig.SCREEN_INTO_LIST_TOGGLE_1 + 2 );
        Assert.Equal( "2,0SPscl\n", rig.Sent.Last() );
    }

    [Fact]
    public void AScreenNotReportedAvailableIsNotToggled()
    {
        // Counts what was already sent, because the fixture's refresh and possibly other tests
        // sent commands on the same module.
        int sent = rig.Sent.Length;
        rig.Push( Rig.SCREEN_INTO_LIST_TOGGLE_1 + 5 );
        Assert.Equal( "Screen not available or not enable", rig.Strings( Rig.MESSAGE_TXT ).Last() );
        Assert.Equal( sent, rig.Sent.Length );
    }
}
