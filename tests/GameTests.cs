/*
 * Plays whole games under xUnit through helpers inherited from Play: Enter starts a game,
 * optionally with stored prefs such as "HighScore=12"; Restart(n) starts again at phase n; Do runs
 * scripted steps ("wait s", "drag x y", "release", "click Name", "key escape", "background",
 * "foreground"); Find fetches a component by object name; Place puts a copy of a prefab at a
 * position. Each test sets some state, advances time with a wait and then checks the
 * GameController, transforms, PlayerPrefs or the log printed to output. Game reads the current
 * scene's controller, so after a scene load it is a new object while a local saved earlier still
 * holds the old one.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
    [Fact]
    public void J5_GameStartRestoresTheSavedPhaseWithHealthDrainTextsAndBackgrounds()
    {
        Enter("HighScore=12");
        // Phases count from 0, so phase 2 shows the third shark preset and slides named Leve3, and
        // the HighScore seeded by Enter still shows as "12".
        GameController game = Restart(2);
        Assert.Equal(2, game.gamePhase);
        Assert.True(game.Shark3Preset.activeSelf);
        Assert.False(game.Shark1Preset.activeSelf);
        Assert.StartsWith("Leve3", game.LevelsObj1.name);
        Assert.Equal(500, game.health);
        // Health drains with time: 500 falls to 498 over 2.5 seconds.
        Do("wait 2.5");
        Assert.Equal(498, game.health);
        Assert.Equal("Game over", Find<TextMeshProUGUI>("GameOverText").text);
        Assert.Equal("Best score", Find<TextMeshProUGUI>("BestLabel").text);
        Assert.Equal("12", Find<TextMeshProUGUI>("HighScoreText").text);
        Assert.NotNull(GameObject.Find("BackGround"));
    }

    [Fact]
    public void J6_TheJoystickSteersTiltsAndTurnsTheSharkAndLettingGoStopsIt()
    {
        Transform shark = Enter().currentShark.transform;
        Vector3 start = shark.position;
        // Drag points act around a joystick centre of 300, 300, as the moves asserted in these
        // tests show: 450, 450 goes up and right, 150, 150 down and left, 450, 300 right and 300,
        // 450 straight up.
        Do("drag 450 450", "wait 0.5");
        Assert.True(shark.position.x > start.x + 1 && shark.position.y > start.y + 1);
        // Moving up tilts the shark to a positive z angle, and moving left turns it round past 170
        // degrees on y.
        Assert.True(shark.rotation.eulerAngles.z > 0);
        Do("drag 150 150", "wait 1");
        Assert.True(shark.position.x < start.x && shark.position.y < start.y);
        Assert.True(shark.rotation.eulerAngles.y > 170);
        // Release must stop the shark at once, so the position read right after it must stay equal
        // over the next half second.
        Do("release");
        Vector3 stopped = shark.position;
        Do("wait 0.5");
        Assert.Equal(stopped, shark.position);
    }

    [Fact]
    public void TheBoundsStopTheSharkAtTheScreenEdges()
    {
        Transform shark = Enter().currentShark.transform;
        // Two seconds of pushing up reach the top limit, which is proven by y staying put over a
        // further half second.
        Do("drag 300 450", "wait 2");
        float top = shark.position.y;
        Do("wait 0.5");
        Assert.Equal(top, shark.position.y);
        // The limits 5 and -8.9 are half of a view 10 units high and 17.78 wide, which is what the
        // stub Camera's default orthographicSize of 5 gives on the 1920 by 1080 stub Screen (10 ×
        // 1920 / 1080 ≈ 17.78).
        Assert.True(top < 5);
        Do("drag 150 300", "wait 2");
        Assert.True(shark.position.x > -8.9f);
        Do("drag 300 150", "wait 2.5");
        // The way down must cover more than 8 units below the top limit without passing -5.
        Assert.True(shark.position.y > -5 && shark.position.y < top - 8);
    }

    [Fact]
    public void J7_InPhaseZeroOnlySmallEdibleFishFromTheFirstFourPrefabsComeWithSomeHealthFish()
    {
        Enter();
        // Eight seconds in phase 0 must bring at least 8 fish under the Spawner.
        Do("wait 8");
        Fish[] fish = Spawned();
        Assert.True(fish.Length >= 8);
        // Every fish must be edible and of size exactly 0.7, and this includes the health fish.
        Assert.All(fish, f => Assert.True(f.eatable && f.size == 0.7f));
        // Each clone is named after its prefab with "(Clone)" added, so only the prefabs Fish0 to
        // Fish3 may appear among the ordinary fish.
        Assert.All(fish.Where(f => !f.healthFish), f => Assert.Matches("^Fish[0-3]\\(Clone\\)$", f.name));
        Assert.Contains(fish, f => f.healthFish && f.name.StartsWith("HealthFish"));
    }

    [Fact]
    public void FromPhaseThreeAllPrefabsComeAndFishAndHazardsSpawnUpToBelowTop()
    {
        Enter();
        GameController game = Restart(4);
        Do("wait 8");
        // The prefab number sits between "Fish" and "(". For example, in "Fish7(Clone)"
        // IndexOf('(') is 5, so Substring(4, 1) gives "7", and 7 passes as greater than 3.
        Assert.Contains(Spawned(), f => int.Parse(f.name.Substring(4, f.name.IndexOf('(') - 4)) > 3);
        Assert.Contains(Spawned(), f => f.size > 1);
        Assert.All(Spawned(), f => Assert.True(f.eatable));
        // The Top object's y minus 1 is the ceiling for every spawn, and each kind must also reach
        // above y = -1, so spawns may not stay low.
        float top = game.Top.transform.position.y - 1;
        foreach (string kind in new[] { "Fish", "Mine", "Torpedo", "PufferFish" })
        {
            float[] heights = Engine.Objects.Where(o => o.name.StartsWith(kind)).Select(o => o.transform.position.y).ToArray();
            Assert.All(heights, y => Assert.True(y <= top));
            Assert.Contains(heights, y => y > -1);
        }
        List<float> healthHeights = new List<float>();
        // Health fish are sampled separately, six times at three-second intervals (18 s in all),
        // and each sample's heights are added to the list.
        for (int i = 0; i < 6; i++)
        {
            Do("wait 3");
            healthHeights.AddRange(Spawned().Where(f => f.healthFish).Select(f => f.transform.position.y));
        }
        Assert.All(healthHeights, y => Assert.True(y <= top));
        Assert.Contains(healthHeights, y => y > -1);
    }

    static Fish[] Spawned()
    {
        // Only the Spawner's current children are counted, so each call sees the fish present at
        // that moment and a later wait needs a fresh call.
        Transform spawner = GameObject.Find("Spawner").transform;
        return Enumerable.Range(0, spawner.childCount).Select(i => spawner.GetChild(i).GetComponent<Fish>()).ToArray();
    }

    [Fact]
    public void J8_TheSharkEatsAnEdibleFishAndAHealthFishGivesHealthBack()
    {
        GameController game = Enter();
        Vector3 shark = game.currentShark.transform.position;
        // The first spawn prefab, placed right on the shark, is eaten within 0.1 s and gives one
        // point and 0.03 of the bar, checked to 3 decimals.
        Fish fish = Place(Find<SpawningController>("Spawner").ListOfFish[0], true, shark);
        Do("wait 0.1");
        Assert.Equal(1, game.score);
        Assert.Equal(0.03f, game.fillBar.fillAmount, 3);
        Assert.True(fish.gameObject.activeInHierarchy == false);
        game.health = 400;
        // A health fish gives 25 health, so 400 becomes 425, and it still scores, which makes the
        // score text "2".
        Place(game.HealthFish, true, shark).healthFish = true;
        Do("wait 0.1");
        Assert.Equal(425, game.health);
        Assert.Equal("2", Find<TextMeshProUGUI>("ScoreText").text);
    }

    [Fact]
    public void AnEdibleFishInRadarRangeFleesAlongTheSharksHeading()
    {
        GameController game = Enter();
        Do("drag 450 300", "wait 0.2");
        // The fish is placed 2.5 units ahead of the shark. The wait comes before the release, so
        // the shark is still moving when the fish flees, copying its heading (1, 0) and then
        // swimming on along +x.
        Fish fish = Place(Find<SpawningController>("Spawner").ListOfFish[0], true, game.currentShark.transform.position + new Vector3(2.5f, 0));
        Do("wait 0.1", "release");
        Assert.True(fish.danger);
        Assert.Equal(new Vector2(1, 0), fish.SharkDir);
        float x = fish.transform.position.x;
        Do("wait 0.5");
        Assert.True(fish.transform.position.x > x);
    }

    [Fact]
    public void TheFirstInedibleFishBringsTheBannerWhichLeavesAfterFiveSecondsOrAtItsButton()
    {
        GameController game = Enter();
        // Prefab 4 lies outside the 0 to 3 range that J7 allows in phase 0, and here it is neither
        // caught nor scored.
        GameObject prefab = Find<SpawningController>("Spawner").ListOfFish[4];
        Fish fish = Place(prefab, false, game.currentShark.transform.position);
        Do("wait 1");
        Assert.Equal(230, game.warningBanner.transform.localPosition.y);
        Assert.False(fish.caught);
        Assert.Equal(0, game.score);
        // Five more seconds send the banner back up to 700. A second inedible fish in the same
        // game leaves it there, so only the first fish brings it.
        Do("wait 5");
        Assert.Equal(700, game.warningBanner.transform.localPosition.y);
        Place(prefab, false, game.currentShark.transform.position + new Vector3(0, 0.3f));
        Do("wait 1");
        Assert.Equal(700, game.warningBanner.transform.localPosition.y);

        // A fresh game shows the banner again. Its CloseBanner button lifts it, and four seconds
        // later it is still at 700.
        game = Enter();
        Place(prefab, false, game.currentShark.transform.position);
        Do("wait 1", "click CloseBanner", "wait 1");
        Assert.Equal(700, game.warningBanner.transform.localPosition.y);
        Do("wait 4");
        Assert.Equal(700, game.warningBanner.transform.localPosition.y);
    }

    [Fact]
    public void J9_MinesAndTorpedoesCostTwentyFiveExplodeAndGoAndAPufferPuffsNearTheShark()
    {
        GameController game = Enter();
        Vector3 shark = game.currentShark.transform.position;
        Mine mine = Find<Mine>("Mine");
        Torpedo torpedo = Find<Torpedo>("Torpedo");
        // Each rides on its slide, so its own speed is measured against the slide's.
        float mineX = mine.transform.position.x - mine.transform.parent.position.x;
        float torpedoX = torpedo.transform.position.x - torpedo.transform.parent.position.x;
        Do("wait 1");
        // Over one second the mine moves 2 units left on its slide and the torpedo moves 4, each
        // checked to 1 decimal.
        Assert.Equal(mineX - 2, mine.transform.position.x - mine.transform.parent.position.x, 1);
        Assert.Equal(torpedoX - 4, torpedo.transform.position.x - torpedo.transform.parent.position.x, 1);

        // Half a unit from the shark, the mine costs 25 health (500 to 475) and logs "hurt"
        // directly before "explosion2".
        mine.transform.position = shark + new Vector3(0.5f, 0);
        Do("wait 0.1");
        Assert.Equal(475, game.health);
        Assert.Contains("sound: hurt\nsound: explosion2", output.ToString());
        Assert.True(mine.GetComponent<Animator>().enabled);
        // The mine stays active with its animator on for the first 0.1 s and is gone by 0.2 s,
        // while the shark's fourth child Image becomes visible.
        Assert.True(mine.gameObject.activeSelf);
        Do("wait 0.1");
        Assert.False(mine.gameObject.activeSelf);
        Assert.True(game.currentShark.transform.GetChild(3).GetComponent<Image>().color.a > 0);
        // The torpedo costs 25 more health (475 to 450), logs "explosion1" and is gone within 0.2
        // s.
        torpedo.transform.position = shark + new Vector3(0.5f, 0);
        Do("wait 0.2");
        Assert.Equal(450, game.health);
        Assert.Contains("sound: explosion1", output.ToString());
        Assert.False(torpedo.gameObject.activeSelf);

        pufferFish puffer = Find<pufferFish>("PufferFish");
        // At 2.6 units the puffer only puffs, switching to the "puffed" sprite at 132 by 132 with
        // no damage, but on the shark it costs 25 health.
        puffer.transform.position = shark + new Vector3(2.6f, 0);
        Do("wait 0.05");
        Assert.Equal("puffed", puffer.GetComponent<Image>().sprite.name);
        Assert.Equal(new Vector2(132, 132), puffer.GetComponent<Image>().rectTransform.sizeDelta);
        Assert.Equal(450, game.health);
        puffer.transform.position = shark;
        Do("wait 0.05");
        Assert.Equal(425, game.health);
    }

    [Fact]
    public void AHitWithTwentyFiveHealthOrLessLeavesZeroAndTheSharkDies()
    {
        GameController game = Enter();
        // A 25-point hit on 20 health stops at 0 rather than -5, and the death pauses the game.
        game.health = 20;
        Find<Mine>("Mine").transform.position = game.currentShark.transform.position;
        Do("wait 0.05");
        Assert.Equal(0, game.health);
        Assert.True(game.gamePaused);
    }

    [Fact]
    public void J10_CheckpointsGrowTheSharkAndAFullBarStartsTheNextPhase()
    {
        GameController game = Enter();
        // At bar values of 0.33 and 0.64 the checkpoints are reached. Each time the bar then reads
        // 0.03 more (0.36, then 0.67), the shark grows to 1.3 and then 1.5, and the segment is
        // saved as lastSegment.
        game.fillBar.fillAmount = 0.33f;
        Do("wait 1.1");
        Assert.Equal(1, game.phaseSegment);
        Assert.Equal(0.36f, game.fillBar.fillAmount);
        Assert.Equal(1.3f, game.currentShark.transform.localScale.x, 3);
        Assert.Equal(1, PlayerPrefs.GetInt("lastSegment"));
        Assert.Contains("sound: CheckPoint", output.ToString());
        game.fillBar.fillAmount = 0.64f;
        Do("wait 1.1");
        Assert.Equal(2, game.phaseSegment);
        Assert.Equal(0.67f, game.fillBar.fillAmount);
        Assert.Equal(1.5f, game.currentShark.transform.localScale.x, 3);
        Assert.Equal(1.2f, game.Shark3Preset.GetComponent<SharkController>().maxSize, 3);

        // A full bar starts phase 1 within 0.1 s. The segment and bar reset to 0, Shark2Preset
        // replaces Shark1Preset, Leve2 becomes the next slide set, lastPhase is saved and
        // fishPower becomes 4.
        game.fillBar.fillAmount = 1;
        Do("wait 0.1");
        Assert.Equal(1, game.gamePhase);
        Assert.Equal(0, game.phaseSegment);
        Assert.Equal(0, game.fillBar.fillAmount);
        Assert.True(game.Shark2Preset.activeSelf && !game.Shark1Preset.activeSelf);
        Assert.Same(game.Shark2Preset, game.currentShark);
        Assert.Same(game.Leve2, game.LevelsObjNext);
        Assert.Equal(1, PlayerPrefs.GetInt("lastPhase"));
        Assert.Equal(4, game.fishPower);
        // The new shark's fifth child starts fully opaque and is hidden within 0.3 s.
        Assert.Equal(1, game.Shark2Preset.transform.GetChild(4).GetComponent<Image>().color.a);
        Do("wait 0.3");
        Assert.False(game.Shark2Preset.transform.GetChild(4).gameObject.activeSelf);
    }

    [Fact]
    public void TheLastPhaseHoldsTheBarJustBelowFull()
    {
        Enter();
        GameController game = Restart(4);
        // In phase 4 the same three bar steps leave the phase unchanged, hold the bar at 0.999 and
        // keep Shark5Preset.
        game.fillBar.fillAmount = 0.33f;
        Do("wait 0.1");
        game.fillBar.fillAmount = 0.64f;
        Do("wait 0.1");
        game.fillBar.fillAmount = 1;
        Do("wait 0.1");
        Assert.Equal(4, game.gamePhase);
        Assert.Equal(0.999f, game.fillBar.fillAmount);
        Assert.Same(game.Shark5Preset, game.currentShark);
    }

    [Fact]
    public void ThePhaseSavedAtACheckpointComesBackAndTheMenuClearsIt()
    {
        GameController game = Enter();
        game.fillBar.fillAmount = 1;
        // After the phase change, Restart reloads into phase 1. The 0.6 s wait covers the
        // transition, which J14 shows ends between 0.45 and 0.55 s.
        Do("wait 0.1", "click Restart", "wait 0.6");
        Assert.Equal(1, Game.gamePhase);
        Assert.True(Game.Shark2Preset.activeSelf);
        // Home resets lastPhase to 0, so Play starts at phase 0 again.
        Do("click Home", "wait 0.6");
        Assert.Equal(0, PlayerPrefs.GetInt("lastPhase"));
        Do("click Play", "wait 0.6");
        Assert.Equal(0, Game.gamePhase);
    }

    [Fact]
    public void J11_SlidesAndCaveScrollAndAPassedSlideIsLaidBehindTheLastWithItsHazards()
    {
        GameController game = Enter();
        GameObject first = game.LevelsObj1;
        float x = first.transform.position.x, caveX = game.cavePrefab.transform.position.x;
        // In one second both the first slide and the cave move 2 units left, each checked to 1
        // decimal.
        Do("wait 1");
        Assert.Equal(x - 2, first.transform.position.x, 1);
        Assert.Equal(caveX - 2, game.cavePrefab.transform.position.x, 1);
        game.fillBar.fillAmount = 1;
        // Thirteen seconds after the bar fills, the first slide has been replaced by a Leve2
        // slide.
        Do("wait 13");
        Assert.NotSame(first, game.LevelsObj1);
        Assert.StartsWith("Leve2", game.LevelsObj1.name);
        // The replacement's child 1 lines up, rounded to whole units, with LevelsObj3's child 0,
        // and its child 2 carries a Mine. The cave ends level with LevelsObj1 to 2 decimals.
        Assert.Equal(game.LevelsObj3.transform.GetChild(0).position.x, game.LevelsObj1.transform.GetChild(1).position.x, 0);
        Assert.NotNull(game.LevelsObj1.transform.GetChild(2).GetComponent<Mine>());
        Assert.Equal(game.LevelsObj1.transform.position.x, game.cavePrefab.transform.position.x, 2);
    }

    [Fact]
    public void J12_AtHealthZeroTheSharkSinksAndTheDeadScreenShowsAndSaves()
    {
        GameController game = Enter();
        game.score = 7;
        float y = game.currentShark.transform.position.y;
        // At health 0 the "deadshark" sprite appears within 0.1 s. By 1.6 s the shark has sunk
        // more than a unit, the death screen and main UI sit at the origin, LocUI is hidden, 7 is
        // saved as both HighScore and lastScore, and the transition image is opaque.
        game.health = 0;
        Do("wait 0.1");
        Assert.Equal("deadshark", game.currentShark.GetComponent<Image>().sprite.name);
        Do("wait 1.5");
        Assert.True(game.currentShark.transform.position.y < y - 1);
        Assert.Equal(Vector3.zero, game.DeathScreen.transform.position);
        Assert.Equal(Vector3.zero, game.mainUI.transform.position);
        Assert.False(game.LocUI.activeSelf);
        Assert.Equal(7, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(7, PlayerPrefs.GetInt("lastScore"));
        Assert.Equal(1, game.transition.GetComponent<Image>().color.a);
    }

    [Fact]
    public void TheDeadScreenKeepsTheHigherHighScore()
    {
        GameController game = Enter("HighScore=50");
        game.score = 7;
        // A stored best of 50 beats 7, so HighScore stays 50 while lastScore takes 7, and
        // ScoreText shows "50".
        game.health = 0;
        Do("wait 1");
        Assert.Equal(50, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(7, PlayerPrefs.GetInt("lastScore"));
        Assert.Equal("50", Find<TextMeshProUGUI>("ScoreText").text);
    }

    [Fact]
    public void J13_EscapeButtonsAndFocusPauseAndResume()
    {
        GameController game = Enter();
        // Escape toggles pause. The pause panel comes to the local origin and menuBG reaches alpha
        // 0.7 within a second, and a second escape resumes the game and hides menuBG.
        Do("key escape", "wait 1");
        Assert.True(game.gamePaused);
        Assert.Equal(Vector3.zero, game.PauseObj.transform.localPosition);
        Assert.Equal(0.7f, game.menuBG.GetComponent<Image>().color.a);
        Do("key escape", "wait 1");
        Assert.False(game.gamePaused);
        Assert.False(game.menuBG.activeSelf);
        Do("click Pause");
        Assert.True(game.gamePaused);
        Do("click Resume");
        Assert.False(game.gamePaused);

        // Going to the background pauses the game with timeScale 0, so a second spent there leaves
        // the slide unmoved, and foreground sets timeScale back to 1.
        Do("background");
        Assert.True(game.gamePaused);
        Assert.Equal(0, Time.timeScale);
        float x = game.LevelsObj1.transform.position.x;
        Do("wait 1", "foreground");
        Assert.Equal(x, game.LevelsObj1.transform.position.x);
        Assert.Equal(1, Time.timeScale);
        Do("wait 1", "key escape", "drag 450 300", "wait 0.5");
        // Once escape resumes the game, half a second at 2 units per second moves the slide about
        // 1 unit, which passes the 0.9 check. Dragging right carries the shark past x = -4.
        Assert.True(game.LevelsObj1.transform.position.x < x - 0.9f);
        Assert.True(game.currentShark.transform.position.x > -4);

        // PauseButton pauses the game and shows PanelInfo and BackButton in place of itself, and
        // BackButton undoes all three.
        Do("click PauseButton");
        Assert.True(game.gamePaused && game.PanelInfo.activeSelf && game.BackButton.activeSelf && !game.PauseButton.activeSelf);
        Do("click BackButton");
        Assert.False(game.gamePaused || game.PanelInfo.activeSelf || game.BackButton.activeSelf);
    }

    [Fact]
    public void J14_HomeRestartAndTheGameControllersButtonsLoadTheirScenes()
    {
        GameController game = Enter();
        // At 0.45 s Restart has fired the transition's "load" trigger but still keeps the same
        // controller, and by 0.55 s a new scene holds a new one.
        Do("click Restart", "wait 0.45");
        Assert.Same(game, Game);
        Assert.Equal("load", game.transition.trigger);
        Do("wait 0.1");
        Assert.NotSame(game, Game);
        game = Game;
        Do("click PlayAgain", "wait 0.6");
        Assert.NotSame(game, Game);
        game = Game;
        // RestartButton and ReplayButton each reload within 0.05 s, with no transition delay,
        // while MenuButton, and Home after Play, lead to the scene whose GM object has a
        // MenuController.
        Do("click RestartButton", "wait 0.05");
        Assert.NotSame(game, Game);
        game = Game;
        Do("click ReplayButton", "wait 0.05");
        Assert.NotSame(game, Game);
        Do("click MenuButton", "wait 0.05");
        Assert.NotNull(GameObject.Find("GM").GetComponent<MenuController>());
        Do("click Play", "wait 0.6", "click Home", "wait 0.6");
        Assert.NotNull(GameObject.Find("GM").GetComponent<MenuController>());
    }
}
