using Xunit;

public class StartTests
{
    [Fact]
    public void HotfixBytesShipBesideTheTests()
    {
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources/hotfixdata/hotfix.dll.bytes")));
    }
}
