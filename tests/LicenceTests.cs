/*
 * Tests how the licence input gates the module through Rig: a refresh without a licence leaves the
 * module unready, so list toggles send nothing, and a later licence rise refreshes it again.
 * Rig.Push waits for every event between its rise and fall, while Rig.Set returns at once, so the
 * second test can raise the licence while a refresh is still running and then wait with
 * WaitForEvents.
 */
using System.Linq;
using System.Threading;
using Xunit;

public class LicenceTests
{
    [Fact]
    public void ListTogglesWorkOnlyAfterARefreshWithAValidLicence()
    {
        Rig rig = new Rig();
        rig.Push( Rig.REFRESH_ALL );
        Assert.Equal( "Module general initialized but licence is not valid", rig.Strings( Rig.MESSAGE_TXT ).Last() );
        // Without a licence, no NEXT_MODULE_REFRESH_OS pulse is heard at all.
        Assert.Empty( rig.Digitals( Rig.NEXT_MODULE_REFRESH_OS ) );
        rig.Push( Rig.AUTO_SCREEN_LIST_TOGGLE );
        Assert.Equal( "Module general not initialized", rig.Strings( Rig.MESSAGE_TXT ).Last() );
        Assert.DoesNotContain( "1SPslu\n", rig.Sent );

        // The module is not ready, so a licence rise refreshes again.
        rig.Set( Rig.LICENCE_VALIDITY_FB, 1 );
        // Set does not wait, so this waits both for the refresh the rise started and for the
        // pulse's later fall, which runs on a thread of its own.
        rig.Module.WaitForEvents();
        Assert.Equal( new[] { "Module general initializing", "Module general initialized but licence is not valid",
            "Module general not initialized", "Module general initializing", "Module general initialized" }, rig.Strings( Rig.MESSAGE_TXT ) );
        Assert.Equal( new[] { "1", "0" }, rig.Digitals( Rig.NEXT_MODULE_REFRESH_OS ) );
        rig.Push( Rig.AUTO_SCREEN_LIST_TOGGLE );
        Assert.Equal( "1SPslu\n", rig.Sent.Last() );
    }

    [Fact]
    public void ALicenceRiseDuringARefreshWaitsForItThenOnlyChainsTheNextModule()
    {
        Rig rig = new Rig();
        rig.Set( Rig.REFRESH_ALL, 1 );
        // Spins until the refresh has set REFRESH_IN_PROGRESS_FB, so the licence rise below lands
        // while that refresh is under way.
        SpinWait.SpinUntil( () => rig.Digitals( Rig.REFRESH_IN_PROGRESS_FB ).Length > 0 );
        rig.Set( Rig.LICENCE_VALIDITY_FB, 1 );
        rig.Module.WaitForEvents();
        Assert.Equal( new[] { "Module general initializing", "Module general initialized" }, rig.Strings( Rig.MESSAGE_TXT ) );
        // Two pulses but only one pair of messages: the rise started no second refresh, yet it
        // chained the next module once more.
        Assert.Equal( new[] { "1", "0", "1", "0" }, rig.Digitals( Rig.NEXT_MODULE_REFRESH_OS ) );
    }
}
