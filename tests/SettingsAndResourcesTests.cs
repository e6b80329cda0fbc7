/*
 * Checks that the settings default reports IsValid and that two diagram resources start with the
 * PNG file signature.
 */
using obsaNex.Properties;
using Xunit;

public class SettingsAndResourcesTests
{
    [Fact]
    public void IsValidIsTrueUntilChanged()
    {
        Assert.True(Settings.Default.IsValid);
    }

    [Fact]
    public void DiagramsComeBackAsPngBytes()
    {
        byte[] png = { 0x89, (byte)'P', (byte)'N', (byte)'G' };
        Assert.Equal(png, Resources.SeismicInfo[..4]);
        Assert.Equal(png, Resources.WindInfo[..4]);
    }
}
