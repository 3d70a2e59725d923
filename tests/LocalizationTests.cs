/*
 * Checks that the shared localization instance returns each id's text in the language last passed
 * to init, and an empty string for an unknown id. Slovak, Japanese and a culture with no language
 * all give the English text.
 */
using System.Globalization;
using Xunit;

public class LocalizationTests
{
    [Fact]
    public void J15_TextsComeInThePlatformsLanguageAndAnUnknownIdGivesEmpty()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("pt-BR");
        // The UI culture has to be set first, because the language name passed to init is read
        // back from it; pt-BR here gives the Portuguese text.
        LocalizationManager.i.init(LocalizationManager.GetApplicationSystemLanguage().ToString());
        Assert.Equal("Jogar", LocalizationManager.i.GetText("play"));
        LocalizationManager.i.init("German");
        Assert.Equal("Spielen", LocalizationManager.i.GetText("play"));
        Assert.Equal("", LocalizationManager.i.GetText("no_such_id"));
    }

    [Fact]
    public void SlovakAnUnknownLanguageAndACultureWithNoLanguageGiveEnglish()
    {
        LocalizationManager.i.init("Slovak");
        Assert.Equal("Play", LocalizationManager.i.GetText("play"));
        LocalizationManager.i.init("Japanese");
        Assert.Equal("Play", LocalizationManager.i.GetText("play"));
        // The invariant culture carries no language, so the derived name still leads to English.
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        LocalizationManager.i.init(LocalizationManager.GetApplicationSystemLanguage().ToString());
        Assert.Equal("Play", LocalizationManager.i.GetText("play"));
    }
}
