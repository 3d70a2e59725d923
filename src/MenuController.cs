/*
 * Runs the main menu scene. Awake initialises localization for the labels, clears the last run's
 * score, phase and segment, shows the stored high score, and writes default Music and Sound values
 * the first time the app runs. Update maps Escape to quitting on the main page or sliding back
 * from the instructions. loadScene lets the transition animation play before switching scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;

public class MenuController : MonoBehaviour
{
    public Sprite SoundOn, SoundOff, MusicOn, MusicOff;
    /// <summary>
    /// 0 is the main page and 1 the instructions; MenuButtons sets it when the panels slide.
    /// </summary>
    public int menuPhase = 0;
    public Animator transition;
    public GameObject mainMenuCenter, instructionsCenter;
    public AudioManager audioManager;
    public TextMeshProUGUI highScoreText, highSoreTranslate, infoTranslate, playTextTranslate;

    private void Awake()
    {
        LocalizationManager.i.init(LocalizationManager.GetApplicationSystemLanguage().ToString());
        highSoreTranslate.text = LocalizationManager.i.GetText("high_score").ToUpper();
        infoTranslate.text = LocalizationManager.i.GetText("info");
        playTextTranslate.text = LocalizationManager.i.GetText("play").ToUpper();
        PlayerPrefs.SetInt("lastScore", 0);
        PlayerPrefs.SetInt("lastPhase", 0);
        PlayerPrefs.SetInt("lastSegment", 0);
        highScoreText.text = PlayerPrefs.GetInt("HighScore").ToString();
        // FirstStart marks that the defaults exist, so both switches are turned on only once.
        if (!PlayerPrefs.HasKey("FirstStart"))
        {
            Debug.Log("asdad");

            PlayerPrefs.SetInt("Music", 1);
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("FirstStart", 1);
        }
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(menuPhase == 0)
            {
                // Application.Quit has no effect inside the Unity editor.
                Application.Quit();
            }
            else
            {
                menuPhase = 0;
                mainMenuCenter.transform.DOMove(new Vector3(0, 0), 0.7f);
                instructionsCenter.transform.DOMove(new Vector3(50, 0), 0.7f);
            }            
        }
    }
    public IEnumerator loadScene(int index)
    {
        transition.SetTrigger("load");
        // The half-second wait lets the animation started by the load trigger show before the
        // scene changes.
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(index);
    }
}
