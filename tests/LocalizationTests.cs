using Xunit;

public class LocalizationTests
{
    [Fact]
    public void J15_GermanTextAndEmptyForUnknownId()
    {
        LocalizationManager.i.init("German");
        Assert.Equal("Spielen", LocalizationManager.i.GetText("play"));
        Assert.Equal("", LocalizationManager.i.GetText("no_such_id"));
    }
}
