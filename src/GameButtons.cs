/*
 * Connects a UI button to a behaviour picked by its inspector ID, using the GameController on the
 * object named "GM" as shared state. Awake sets the sound (ID 1) and music (ID 2) icons from the
 * stored PlayerPrefs flags. OnClick plays the click sound and then acts on the ID: it loads a
 * scene, flips one of those flags along with its icon, opens or closes the pause panel, or
 * dismisses the warning banner.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GameButtons : MonoBehaviour
{
    public int ID; //set manually in inspector per gameobject


    GameController control;
    private void Awake()
    {
        // Needs an object named GM that carries a GameController when this button wakes, because
        // the icon setup and every click go through control.
        control = GameObject.Find("GM").GetComponent<GameController>();

        if(ID == 1)
        {
            // Any stored value other than 1 shows the off icon, including the 0 returned for a key
            // that was never set.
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
            if (PlayerPrefs.GetInt("Music") == 1)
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
        //play the UI interact sound
        control.audioManager.Play(control.audioManager.UIClick);

        switch (ID)
        {
            case 0:
                // The coroutine runs on this button. loadScene waits 0.5 s for the transition
                // trigger before it switches scenes, and the comment in GameController marks scene
                // 0 as home.
                StartCoroutine(control.loadScene(0));
                break;
            case 1:
                // Flips the flag between 1 and 0 and swaps the icon to match. An unset key reads
                // as 0, so the first click turns sound on.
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
                // Closes the pause panel exactly as the Escape branch of GameController.Update
                // does, which keeps menuPhase and gamePaused in step for the next Escape press.
                control.menuPhase = 0;
                control.gamePaused = false;
                control.menuBG.GetComponent<Image>().DOFade(0f,0.5f);
                control.PauseObj.transform.DOLocalMove(new Vector3(0, 1000, 0), 0.7f);
                break;
            case 4:
                // Opens the pause panel with the same values as Escape and OnApplicationPause:
                // menuPhase 1, gamePaused true, background fading to 0.7 alpha.
                control.menuPhase = 1;
                control.gamePaused = true;
                control.menuBG.GetComponent<Image>().DOFade(0.7f, 0.5f);
                control.PauseObj.transform.DOLocalMove(Vector3.zero, 0.7f);
                break;
            case 5:
                StartCoroutine(control.loadScene(1));

                break;

            case 6:
                // Stopping the stored ShowBanner coroutine cancels its pending 5 second hold, so
                // it cannot move the banner later. The banner is then sent to y 700 at once.
                control.StopCoroutine(control.showBannerCor);
                control.warningBanner.transform.DOLocalMove(new Vector3(0, 700, 0), 0.8f);
                break;
            case 7:
                StartCoroutine(control.loadScene(1));
                break;
            default:
                break;
        }
    }
}
