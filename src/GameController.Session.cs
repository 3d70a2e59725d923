/*
 * Sets up and winds down one play session of the game scene. Start localizes the death-screen
 * labels, sets quality and frame-rate values, lays out the backgrounds and loads the stored high
 * score. UpdatePhaseSettings then retunes speed and fish power once as gamePhase advances. Pause
 * and Resume park the shark's per-frame displacement in movementDir and swap the pause panel,
 * relying on the shared gamePaused flag that moving objects check before they move. ShowRunResults
 * stores the run in PlayerPrefs, settles the high score and slides the results UI in, and the
 * scene-load methods end the session.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using System.Xml.Serialization;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The run's start, per-phase settings, pause panel, results and scene reloads.
/// </summary>
public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// These are only defaults: UpdatePhaseSettings overwrites currSpeed and fishPower when phases
    /// 0, 1 and 2 begin.
    /// </summary>
    public float colorTime = 1, fishPower = 2, currSpeed = 4.5f;
    public SharkController player;
    public TextMeshProUGUI ending, TapScreen, highScoreText, highscoreTranslate, GameOverText;
    public GameObject fishesHolder, PanelInfo, WelcomeScreen, BackButton, PauseButton, mainUI, finalBanner, mask, LocUI, Bottom;
    public GameObject[] vals;
    [SerializeField] List<Sprite> listOfBackgrounds;
    /// <summary>
    /// There is one flag per phase because UpdatePhaseSettings runs every frame and must apply each
    /// phase's values only once; speedSet serves phase 0.
    /// </summary>
    bool speedSet = false, phase2SettingsPending = true, phase1SettingsPending = true;
    public List<GameObject> fishes = new List<GameObject>();
    public float tracker;
    /// <summary>
    /// Start sets tutorialsNeeded to 0 once any high score above zero is stored.
    /// </summary>
    public int highscore, channelCount, tutorialsNeeded = 22;
    public Animator uiAnimator;
    public Image healthBar;
    /// <summary>
    /// Holds the shark's displacement while the game is paused, so Resume can give it back.
    /// </summary>
    Vector2 movementDir;

    /// <summary>
    /// Time is frozen while the app has no focus and runs when it has it; pausing the game is the
    /// gamePaused flag's job.
    /// </summary>
    private void OnApplicationFocus(bool focus)
    {
        if(focus)
            Time.timeScale = 1;
        else
            Time.timeScale = 0;
    }
    void Start()
    {
        
        // Localization has to be initialised with the system language name before the GetText
        // calls below.
        LocalizationManager.i.init(LocalizationManager.GetApplicationSystemLanguage().ToString());
        GameOverText.text = LocalizationManager.i.GetText("deathscreen_title");
        highscoreTranslate.text = LocalizationManager.i.GetText("highscore_deathscreen");

        QualitySettings.antiAliasing = 4;
        QualitySettings.shadowCascades = 4;
        Application.targetFrameRate = 300;
        InstantiateBackgrounds();
        // Replaces any inspector-assigned array with two empty slots.
        vals = new GameObject[2];
        // GetInt returns 0 for a missing key, so a first run has highscore 0 and keeps its
        // tutorials.
        highscore = PlayerPrefs.GetInt("HighScore");
        if(highscore > 0)
        {
            tutorialsNeeded = 0;
        }
        // Integer Random.Range excludes the maximum, which gives a value from 0 to 4.
        channelCount = Random.Range(0, 5);
        highScoreText.text = highscore.ToString();
    }
    /// <summary>
    /// The run's results on the dead screen, shown by ShowDeadScreen.
    /// </summary>
    void ShowRunResults()
    {
        // The last run's score, phase and segment are left for the next scene; MenuController
        // resets all three to 0 when the menu opens.
        PlayerPrefs.SetInt("lastScore", score);
        PlayerPrefs.SetInt("lastPhase", gamePhase);
        PlayerPrefs.SetInt("lastSegment", phaseSegment);
        transition.gameObject.SetActive(true);
        // Fades the transition image to opaque black over 0.6 s.
        transition.GetComponent<Image>().DOColor(new Color(0, 0, 0, 1), .6f);
        // After this branch score holds the larger of the two for display. With a high score of 40
        // and a score of 25, the screen shows 40 and nothing is stored. A score of 40 or more
        // takes the else branch and is written as HighScore.
        if (highscore > score)
        {
            score = highscore;
        }
        else
        {
            PlayerPrefs.SetInt("HighScore", score);
        }
        scoreText.text = score.ToString();
        LocUI.SetActive(false);
        mainUI.transform.DOMove(new Vector3(0f, 0f, 0), .5f);
        Bottom.transform.DOMove(new Vector3(0, -12), .5f);
    }
    public void RestartGame()
    {
        SceneManager.LoadScene("Bridatec");
    }
    public void ReplayGame()
    {
        SceneManager.LoadScene("Bridatec");
    }
    public void GoToMenu()
    {
        SceneManager.LoadScene("Menu");
    }
    /// <summary>
    /// The per-phase settings, run by Update every frame.
    /// </summary>
    void UpdatePhaseSettings()
    {
        // Each phase's settings are guarded by their own flag, so they apply a single time.
        if (gamePhase == 0 && !speedSet)
        {
            currSpeed = 4f;
            speedSet = true;
            fishPower = 3f;
            tracker = 25;
        }
        else if (gamePhase == 1)
        {
            if (phase1SettingsPending)
            {
                fishPower = 4f;
                phase1SettingsPending = false;
                currSpeed = 4.5f;
            }
        }
        else if (gamePhase == 2)
        {
            if (phase2SettingsPending)
            {
                // Entering phase 2 also restarts phaseSegment at 0. Phases above 2 match no branch
                // and keep phase 2's values.
                phaseSegment = 0;
                fishPower = 5f;
                phase2SettingsPending = false;
                currSpeed = 5f;
            }
        }
    }

    /// <summary>
    /// Stops only the shark and the objects that check gamePaused; Time.timeScale is left as it is
    /// and only logged.
    /// </summary>
    public void Pause()
    {
        Debug.Log(Time.timeScale);
        audioManager.Play(audioManager.UIClick);
        movementDir = player.speedAndDirection;
        player.speedAndDirection = Vector2.zero;
        gamePaused = true;
        BackButton.SetActive(true);
        PauseButton.SetActive(false);
        LocUI.SetActive(false);
        mask.SetActive(true);
        PanelInfo.SetActive(true);
    }
    public void Resume()
    {
        Debug.Log(Time.timeScale);
        audioManager.Play(audioManager.UIClick);
        player.speedAndDirection = movementDir;
        gamePaused = false;
        BackButton.SetActive(false);
        PauseButton.SetActive(true);
        LocUI.SetActive(true);
        mask.SetActive(false);
        PanelInfo.SetActive(false);
    }

    /// <summary>
    /// Lays five background sprites side by side at x = -662, -331, 0, 331 and 662. Their sprite
    /// and name are picked by phaseSegment, so listOfBackgrounds needs an entry at that index.
    /// </summary>
    private void InstantiateBackgrounds()
    {
        for (int x = -2; x <= 2; x++)
        {
            GameObject newBackground = new GameObject();
            if (phaseSegment == 0)
            {
                newBackground.name = "BackGround";
            }
            else

            {
                newBackground.name = "BackGround_Dark";

            }
            newBackground.transform.position = new Vector3(0 + (x * 331), 0);
            SpriteRenderer spriteRenderer = newBackground.AddComponent<SpriteRenderer>();
            spriteRenderer.sprite = listOfBackgrounds[phaseSegment];
            // A sorting order of -1 draws the backgrounds beneath sprites left at the default
            // order 0.
            spriteRenderer.sortingOrder = -1;
            Instantiate(newBackground);
        }
        

    }
}
