// The engine's scene files, which are not here: the two scenes built in code, once each, with
// every object and field that the scripts read set as the editor would have set it. The art is
// blank placeholder sprites that carry only a name.
using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>World units per canvas pixel: the screen's 1080 pixels span the camera's 10 units.</summary>
    public const float Unit = 10f / 1080;

    /// <summary>The build settings: scene 0 and scene 1.</summary>
    public static void Register()
    {
        SceneManager.AddScene("Menu", Menu);
        SceneManager.AddScene("Bridatec", Game);
    }

    public static void Menu()
    {
        GameObject gm = new GameObject("GM");
        MenuController menu = gm.AddComponent<MenuController>();
        menu.audioManager = Audio(gm);
        menu.SoundOn = Art("SoundOn");
        menu.SoundOff = Art("SoundOff");
        menu.MusicOn = Art("MusicOn");
        menu.MusicOff = Art("MusicOff");
        Transform canvas = Stage();
        menu.mainMenuCenter = Node("MainMenu", canvas, 0, 0, 1920, 1080);
        menu.instructionsCenter = Picture("Instructions", canvas, 50 / Unit, 0, 1920, 1080).gameObject;
        Transform main = menu.mainMenuCenter.transform;
        menu.highSoreTranslate = Label("HighScoreLabel", main, 0, 380);
        menu.highScoreText = Label("HighScore", main, 0, 320);
        menu.playTextTranslate = Label("PlayLabel", main, 0, -80);
        menu.infoTranslate = Label("InfoLabel", main, 0, -300);
        Press<MenuButtons>("Play", main, 0, 0).ID = 0;
        Press<MenuButtons>("Sound", main, -820, -440).ID = 1;
        Press<MenuButtons>("Music", main, -620, -440).ID = 2;
        Press<MenuButtons>("Info", main, 0, -240).ID = 3;
        Press<MenuButtons>("Back", menu.instructionsCenter.transform, -820, 440).ID = 4;
        menu.transition = Picture("Transition", canvas, 0, 0, 1920, 1080, 0).gameObject.AddComponent<Animator>();
    }

    public static void Game()
    {
        GameObject gm = new GameObject("GM");
        GameController game = gm.AddComponent<GameController>();
        game.audioManager = Audio(gm);
        game.SoundOn = Art("SoundOn");
        game.SoundOff = Art("SoundOff");
        game.MusicOn = Art("MusicOn");
        game.MusicOff = Art("MusicOff");
        Field(game, "listOfBackgrounds", new List<Sprite> { Art("background") });
        Transform canvas = Stage();

        Transform levels = Node("Levels", canvas, 0, 0).transform;
        game.cavePrefab = Picture("Cave", levels, -40 / Unit, 0, 1600, 1080).gameObject;
        game.Level = Slide("Level");
        game.Leve2 = Slide("Leve2");
        game.Leve3 = Slide("Leve3");
        game.Leve4 = Slide("Leve4");
        game.LevelsObj1 = Lay(game.Level, levels, 0);
        game.LevelsObj2 = Lay(game.Level, levels, 20);
        game.LevelsObj3 = Lay(game.Level, levels, 40);

        SpawningController spawner = Node("Spawner", canvas, 0, 0).AddComponent<SpawningController>();
        for (int i = 0; i < 11; i++)
            spawner.ListOfFish.Add(FishPrefab("Fish" + i));
        game.HealthFish = FishPrefab("HealthFish");

        game.Top = Bound("Top", canvas, 0, 540, 2400, 20);
        Bound("Bot", canvas, 0, -540, 2400, 20);
        Bound("Left", canvas, -960, 0, 20, 1400);
        Bound("Right", canvas, 960, 0, 20, 1400);

        game.fillBar = Picture("FillBar", canvas, -500, 490, 600, 40);
        game.fillBar.fillAmount = 0;
        game.healthFill = Picture("HealthFill", canvas, 400, 490, 400, 40);
        game.healthText = Label("HealthText", canvas, 400, 440);
        game.scoreText = Label("ScoreText", canvas, 0, 490);
        Joystick stick = Stick();
        GameObject[] sharks = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            Image body = Picture("Shark" + (i + 1), canvas, -5 / Unit, 0, 200, 100);
            SharkController shark = body.gameObject.AddComponent<SharkController>();
            shark.joyStick = stick;
            shark.fillBar = game.fillBar;
            shark.speed = 5;
            shark.deathSprite = Art("deadshark");
            body.gameObject.AddComponent<Collider2D>().size = new Vector2(200, 100);
            Node("Fin", body.transform, 0, 40);
            Node("Eye", body.transform, 70, 10);
            Node("Tail", body.transform, -90, 0);
            Picture("Flash", body.transform, 0, 0, 200, 100, 0).color = new Color(1, 0, 0, 0);
            Picture("Poof", body.transform, 0, 0, 300, 300, 0).gameObject.AddComponent<Animator>().enabled = false;
            body.gameObject.SetActive(i == 0);
            sharks[i] = body.gameObject;
        }
        game.Shark1Preset = sharks[0];
        game.Shark2Preset = sharks[1];
        game.Shark3Preset = sharks[2];
        game.Shark4Preset = sharks[3];
        game.Shark5Preset = sharks[4];
        game.player = sharks[0].GetComponent<SharkController>();

        game.LocUI = Node("LocUI", canvas, 0, 0);
        game.highScoreText = Label("HighScoreText", game.LocUI.transform, -500, 440);
        game.Bottom = Picture("Bottom", canvas, 0, -480, 1920, 120).gameObject;
        game.menuBG = Picture("MenuBG", canvas, 0, 0, 1920, 1080, 0).gameObject;
        game.PauseObj = Node("PauseObj", canvas, 0, 1000, 1920, 1080);
        Press<GameButtons>("Home", game.PauseObj.transform, -400, 0).ID = 0;
        Press<GameButtons>("Sound", game.PauseObj.transform, -200, 0).ID = 1;
        Press<GameButtons>("Music", game.PauseObj.transform, 0, 0).ID = 2;
        Press<GameButtons>("Resume", game.PauseObj.transform, 200, 0).ID = 3;
        Press<GameButtons>("Restart", game.PauseObj.transform, 400, 0).ID = 5;
        Press<GameButtons>("Pause", canvas, 880, 490).ID = 4;
        game.warningBanner = Picture("WarningBanner", canvas, 0, 700, 1200, 200).gameObject;
        Press<GameButtons>("CloseBanner", game.warningBanner.transform, 520, 0).ID = 6;
        game.DeathScreen = Picture("DeathScreen", canvas, 0, 20 / Unit, 1200, 800).gameObject;
        Press<GameButtons>("PlayAgain", game.DeathScreen.transform, 0, -250).ID = 7;

        game.PauseButton = Wired("PauseButton", canvas, 760, 490, game.Pause);
        game.BackButton = Wired("BackButton", canvas, 760, 490, game.Resume);
        game.BackButton.SetActive(false);
        game.PanelInfo = Picture("PanelInfo", canvas, 0, 0, 1200, 800).gameObject;
        game.PanelInfo.SetActive(false);
        game.mask = Picture("Mask", canvas, 0, 0, 1920, 1080, 0.5f).gameObject;
        game.mask.SetActive(false);
        game.mainUI = Node("MainUI", canvas, 0, -20 / Unit, 1920, 1080);
        game.GameOverText = Label("GameOverText", game.mainUI.transform, 0, 300);
        game.highscoreTranslate = Label("BestLabel", game.mainUI.transform, 0, 200);
        Wired("RestartButton", game.mainUI.transform, -300, -200, game.RestartGame);
        Wired("ReplayButton", game.mainUI.transform, 0, -200, game.ReplayGame);
        Wired("MenuButton", game.mainUI.transform, 300, -200, game.GoToMenu);
        game.transition = Picture("Transition", canvas, 0, 0, 1920, 1080, 0).gameObject.AddComponent<Animator>();
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static AudioManager Audio(GameObject gm)
    {
        AudioManager audio = gm.AddComponent<AudioManager>();
        audio.hurt = new AudioClip { name = "hurt" };
        audio.explosion1 = new AudioClip { name = "explosion1" };
        audio.explosion2 = new AudioClip { name = "explosion2" };
        audio.UIClick = new AudioClip { name = "UIClick" };
        audio.CheckPoint = new AudioClip { name = "CheckPoint" };
        audio.effects = gm.AddComponent<AudioSource>();
        audio.music = gm.AddComponent<AudioSource>();
        audio.music.clip = new AudioClip { name = "music" };
        return audio;
    }

    /// <summary>The main camera and the canvas that holds the scene, in canvas pixels.</summary>
    static Transform Stage()
    {
        GameObject eye = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
        eye.transform.position = new Vector3(0, 0, -10);
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(Canvas));
        canvas.transform.localScale = new Vector3(Unit, Unit, 1);
        canvas.GetComponent<Canvas>().renderMode = RenderMode.ScreenSpaceCamera;
        canvas.GetComponent<Canvas>().worldCamera = eye.GetComponent<Camera>();
        return canvas.transform;
    }

    static GameObject Node(string name, Transform parent, float x, float y, float width = 100, float height = 100)
    {
        GameObject node = new GameObject(name, typeof(RectTransform));
        node.transform.SetParent(parent);
        node.transform.localPosition = new Vector3(x, y);
        ((RectTransform)node.transform).sizeDelta = new Vector2(width, height);
        return node;
    }

    static Image Picture(string name, Transform parent, float x, float y, float width, float height, float alpha = 1)
    {
        Image image = Node(name, parent, x, y, width, height).AddComponent<Image>();
        image.sprite = Art(name.ToLower());
        image.color = new Color(1, 1, 1, alpha);
        return image;
    }

    static TextMeshProUGUI Label(string name, Transform parent, float x, float y)
    {
        return Node(name, parent, x, y, 400, 60).AddComponent<TextMeshProUGUI>();
    }

    /// <summary>A button whose script's OnClick the tap calls; the caller sets its ID.</summary>
    static T Press<T>(string name, Transform parent, float x, float y) where T : MonoBehaviour
    {
        GameObject button = Picture(name, parent, x, y, 160, 100).gameObject;
        T script = button.AddComponent<T>();
        button.AddComponent<Button>().onClick = (Action)Delegate.CreateDelegate(typeof(Action), script, "OnClick");
        return script;
    }

    static GameObject Wired(string name, Transform parent, float x, float y, Action onClick)
    {
        GameObject button = Picture(name, parent, x, y, 160, 100).gameObject;
        button.AddComponent<Button>().onClick = onClick;
        return button;
    }

    static GameObject Bound(string name, Transform parent, float x, float y, float width, float height)
    {
        GameObject bound = Node(name, parent, x, y, width, height);
        bound.AddComponent<Collider2D>().size = new Vector2(width, height);
        return bound;
    }

    static void Field(object target, string name, object value)
    {
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>A level prefab: child 0 at its right end, child 1 at its left end, then its hazards.</summary>
    static GameObject Slide(string name)
    {
        GameObject slide = Picture(name, null, 0, 0, 20 / Unit, 1080).gameObject;
        slide.asset = true;
        Node("End", slide.transform, 10 / Unit, 0);
        Node("Start", slide.transform, -10 / Unit, 0);
        Hazard<Mine>("Mine", slide.transform, 80, 80);
        Hazard<Torpedo>("Torpedo", slide.transform, 120, 40);
        pufferFish puffer = Hazard<pufferFish>("PufferFish", slide.transform, 400, 400);
        puffer.notPuffed = puffer.GetComponent<Image>().sprite;
        puffer.Puffed = Art("puffed");
        puffer.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(116, 70);
        Bound("PuffDmg", puffer.transform, 0, 0, 100, 100).tag = "PuffDmg";
        return slide;
    }

    static T Hazard<T>(string name, Transform slide, float width, float height) where T : MonoBehaviour
    {
        GameObject hazard = Bound(name, slide, 0, 0, width, height);
        hazard.AddComponent<Image>().sprite = Art(name.ToLower());
        hazard.AddComponent<Animator>().enabled = false;
        return hazard.AddComponent<T>();
    }

    static GameObject Lay(GameObject prefab, Transform levels, float x)
    {
        GameObject slide = UnityEngine.Object.Instantiate(prefab, levels);
        slide.transform.position = new Vector3(x, 0);
        return slide;
    }

    static GameObject FishPrefab(string name)
    {
        GameObject fish = Bound(name, null, 0, 0, 100, 60);
        fish.asset = true;
        fish.tag = "FishCollider";
        fish.AddComponent<Image>().sprite = Art(name.ToLower());
        fish.AddComponent<Fish>();
        Bound("Radar", fish.transform, 0, 0, 400, 300).tag = "FishRadar";
        return fish;
    }

    /// <summary>The joystick on its own overlay canvas, in screen pixels, centred at (300, 300).</summary>
    static Joystick Stick()
    {
        GameObject overlay = new GameObject("JoystickCanvas", typeof(RectTransform), typeof(Canvas));
        overlay.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f);
        GameObject stick = Node("Joystick", overlay.transform, 300 - Screen.width / 2f, 300 - Screen.height / 2f, 300, 300);
        // The joystick sets the pivot to 20% of the size, so the centre lies 90 pixels up and right.
        Image background = Picture("JoystickBackground", stick.transform, -90, -90, 300, 300);
        Image handle = Picture("JoystickHandle", background.transform, 0, 0, 100, 100);
        Joystick joystick = stick.AddComponent<Joystick>();
        Field(joystick, "background", background.rectTransform);
        Field(joystick, "handle", handle.rectTransform);
        return joystick;
    }
}
