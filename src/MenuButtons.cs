/*
 * Drives each main-menu button by its ID. Awake shows the stored Sound or Music state on the
 * toggle buttons. OnClick plays a click, then starts the game, flips a setting, or slides between
 * the main menu and the instructions. Sprites, audio and both menu panels come from the
 * MenuController on the object named GM, which also reads menuPhase when Escape is pressed.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using DG.Tweening;
using System.Xml.Serialization;


public class MenuButtons : MonoBehaviour
{
    /// <summary>
    /// The IDs mean: 0 loads scene 1, 1 toggles sound, 2 toggles music, 3 opens the instructions
    /// and 4 goes back. Any other value only plays the click.
    /// </summary>
    public int ID;
    MenuController control;
    private void Awake()
    {
        // The scene needs an object named GM that carries a MenuController.
        control = GameObject.Find("GM").GetComponent<MenuController>();
        if(ID == 1)
        {
            // A missing Sound key reads as 0 and shows the Off sprite; the Music branch below
            // behaves the same way.
            if(PlayerPrefs.GetInt("Sound") == 1)
            {
                gameObject.GetComponent<Image>().sprite = control.SoundOn;
            }
            else
            {
                gameObject.GetComponent<Image>().sprite = control.SoundOff;
            }
        }
        else if (ID == 2)
        {
            if(PlayerPrefs.GetInt("Music")== 1)
            {
                gameObject.GetComponent<Image>().sprite = control.MusicOn;
            }
            else
            {
                gameObject.GetComponent<Image>().sprite = control.MusicOff;
            }
        }
    }
    public void OnClick()
    {
        control.audioManager.Play(control.audioManager.UIClick);
        switch (ID)
        {
            case 0:
                // The coroutine runs on this button, so its half-second wait and the scene load
                // depend on this object staying active.
                StartCoroutine(control.loadScene(1));
                break;
            case 1:
                // Any stored value other than 1 counts as off and is switched to 1.
                if(PlayerPrefs.GetInt("Sound") == 1)
                {
                    PlayerPrefs.SetInt("Sound", 0);
                    gameObject.GetComponent<Image>().sprite = control.SoundOff;
                }
                else
                {
                    PlayerPrefs.SetInt("Sound", 1);
                    gameObject.GetComponent<Image>().sprite = control.SoundOn;
                }
                Debug.Log(PlayerPrefs.GetInt("Sound"));
                break;
            case 2:
                if (PlayerPrefs.GetInt("Music") == 1)
                {
                    PlayerPrefs.SetInt("Music", 0);
                    gameObject.GetComponent<Image>().sprite = control.MusicOff;
                }
                else
                {
                    PlayerPrefs.SetInt("Music", 1);
                    gameObject.GetComponent<Image>().sprite = control.MusicOn;
                }
                Debug.Log(PlayerPrefs.GetInt("Music"));
                break;
            case 3:
                // Setting menuPhase to 1 makes Escape slide back here rather than quit the app.
                control.menuPhase = 1;
                // The offsets -30 and 50 match the positions MenuController.Update uses to return
                // on Escape.
                control.mainMenuCenter.transform.DOMove(new Vector3(-30, 0), 0.7f);
                control.instructionsCenter.transform.DOMove(new Vector3(0, 0), 0.7f);
                break;
            case 4:
                control.menuPhase = 0;
                control.mainMenuCenter.transform.DOMove(new Vector3(0, 0), 0.7f);
                control.instructionsCenter.transform.DOMove(new Vector3(50, 0), 0.7f);
                break;
        }
    }
}
