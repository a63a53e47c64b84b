using Xunit;

public class JobTests
{
    [Fact]
    public void DeviceTypeIsAskedAndReadFromTheCodeTable()
    {
        Rig rig = new Rig();
        rig.Push( Rig.TYPE_RQ_PB );
        Assert.Equal( new[] { "?\n" }, rig.Sent );
        rig.Reply( "DEV105\r\n" );
        Assert.Equal( new[] { "NXT1604-4K" }, rig.Strings( Rig.DEVICE_TYPE ) );
    }
}
