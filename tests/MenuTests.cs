/*
 * Drives the menu scene through the Play base class. Each test boots the host with a culture and
 * stored prefs, then sends clicks, waits and key presses as text commands. It then reads labels,
 * icons, prefs, animator triggers and the captured console log.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void J1_MenuOpensLocalizedWithStoredHighScoreAndClearsTheLastRun()
    {
        // Stored prefs are one key=value per line, and the last-run keys are nonzero so their
        // clearing can be seen.
        Boot("de-DE", "HighScore=42\nlastPhase=3\nlastScore=9\nlastSegment=2");
        Assert.Equal("HIGHSCORE", Find<TextMeshProUGUI>("HighScoreLabel").text);
        Assert.Equal("SPIELEN", Find<TextMeshProUGUI>("PlayLabel").text);
        Assert.Equal("Spielanleitung", Find<TextMeshProUGUI>("InfoLabel").text);
        Assert.Equal("42", Find<TextMeshProUGUI>("HighScore").text);
        // Summed, so any one leftover last-run value fails the check.
        Assert.Equal(0, PlayerPrefs.GetInt("lastPhase") + PlayerPrefs.GetInt("lastScore") + PlayerPrefs.GetInt("lastSegment"));
        // Neither Sound nor Music was stored, so these 1s are defaults the menu writes on first
        // start.
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal("SoundOn", Find<Image>("Sound").sprite.name);
    }

    [Fact]
    public void FirstStartDefaultsAreSetOnlyOnce()
    {
        // FirstStart is already stored, so the stored Sound=0 must survive instead of being reset
        // to 1, and the icon follows it.
        Boot("en-US", "FirstStart=1\nSound=0");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("SoundOff", Find<Image>("Sound").sprite.name);
    }

    [Fact]
    public void J2_PlayTriggersTheTransitionThenLoadsTheGameAfterHalfASecond()
    {
        Boot();
        Do("click Play");
        Assert.Equal("load", Find<Animator>("Transition").trigger);
        // At 0.45 s the half-second delay has not run out, so the menu controller is still there;
        // the extra 0.1 s crosses it.
        Do("wait 0.45");
        Assert.NotNull(GameObject.Find("GM").GetComponent<MenuController>());
        Do("wait 0.1");
        Assert.NotNull(GameObject.Find("GM").GetComponent<GameController>());
    }

    [Fact]
    public void J3_SoundAndMusicTogglesFlipTheFlagTheIconAndTheAudio()
    {
        Boot();
        Do("wait 0.1", "click Sound", "click Music", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.Equal("SoundOff", Find<Image>("Sound").sprite.name);
        Assert.Equal("MusicOff", Find<Image>("Music").sprite.name);
        // The first tap still sounds; the second comes with Sound off.
        Assert.Equal(2, output.ToString().Split("sound: UIClick").Length);
        Assert.EndsWith("music stops\n", output.ToString());

        Do("click Play", "wait 0.6", "click Sound", "click Music", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal("SoundOn", Find<Image>("Sound").sprite.name);
        Assert.Equal("MusicOn", Find<Image>("Music").sprite.name);
        // The expected tail is the earlier music stop, then 1 and a click once Sound is back on,
        // then 1 and the music starting again.
        Assert.EndsWith("music stops\n1\nsound: UIClick\n1\nmusic: music\n", output.ToString());
    }

    [Fact]
    public void J4_InstructionsSlideInAndBackAndEscapeQuitsFromTheMainMenu()
    {
        Boot();
        Do("click Info", "wait 0.8");
        // After 0.8 s the slide is over: the menu sits at -30 and the instructions panel at 0.
        Assert.Equal(-30, Find<Transform>("MainMenu").position.x);
        Assert.Equal(0, Find<Transform>("Instructions").position.x);
        Do("click Back", "wait 0.8");
        Assert.Equal(0, Find<Transform>("MainMenu").position.x);
        // Escape from the instructions only slides them back out to 50; quitting needs a second
        // escape from the main menu.
        Do("click Info", "wait 0.8", "key escape", "wait 0.8");
        Assert.Equal(50, Find<Transform>("Instructions").position.x);
        Assert.False(Engine.quit);
        Do("key escape");
        Assert.True(Engine.quit);
    }
}
