/*
 * Runs one endless run: health decays while the game is unpaused, and three level segments scroll
 * left and are recycled to the back of the chain. A fill bar drives checkpoints, which grow the
 * shark, save progress to PlayerPrefs and, at full, swap to the next shark and segment prefab.
 * gamePaused and menuPhase are shared with GameButtons, and both must change together for the
 * pause panel and Escape to stay in sync. Awake reads the saved lastPhase and jumps straight into
 * that phase's shark and segments.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Audio;


public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// When true, Update stops before scrolling and progress, and healthDecay skips its damage.
    /// </summary>
    public bool gamePaused = false;

    /// <summary>
    /// The three live segments, which scroll together in the cycle 1, 2, 3. LevelsObjNext is the
    /// prefab cloned whenever one of them recycles.
    /// </summary>
    public GameObject LevelsObj1, LevelsObj2, LevelsObj3, LevelsObjNext;



    /// <summary>
    /// Segment prefabs per phase: Level for phase 0, Leve2 for phase 1, Leve3 for phase 2, and
    /// Leve4 for phases 3 and 4.
    /// </summary>
    public GameObject Level, Leve2, Leve3, Leve4;

    /// <summary>
    /// Starts as the scene cave. After a phase change it is reassigned to the newest clone, and
    /// only the instance this field points to keeps scrolling.
    /// </summary>
    public GameObject cavePrefab;


    public GameObject Shark1Preset,Shark2Preset,Shark3Preset,Shark4Preset, Shark5Preset;

    public GameObject currentShark;
    /// <summary>
    /// gamePhase runs 0 to 4. phaseSegment is the checkpoint reached inside the current phase, 0 to
    /// 2.
    /// </summary>
    public int gamePhase=0;
    public int phaseSegment = 0;
    /// <summary>
    /// Set by levelTransition so that the next recycled segment gets a cave clone. It is cleared
    /// after one cave is placed.
    /// </summary>
    bool caveTransition = false;
    /// <summary>
    /// The world position of the screen's top-right corner, taken once in Awake. Its x is the
    /// reference for when a segment has scrolled far enough off the left side to recycle.
    /// </summary>
    Vector2 worldCam;

    public Image fillBar;

    public TextMeshProUGUI healthText;
    public Image healthFill;
    private int healthMax = 500;
    public int health = 0;
    public int score = 0;



    public Sprite SoundOn, SoundOff, MusicOn, MusicOff;

    public Animator transition;

    public GameObject PauseObj;

    public GameObject DeathScreen;

    public GameObject HealthFish, fishShark1, fishShark2;

    public TextMeshProUGUI scoreText;

    public GameObject warningBanner;

    /// <summary>
    /// Kept public so GameButtons case 6 can stop a running ShowBanner early.
    /// </summary>
    public Coroutine showBannerCor;

    public bool firstEncounter = false;

    public AudioManager audioManager;

    public GameObject menuBG;

    public int menuPhase = 0;

    public GameObject Top;


    /// <summary>
    /// Raised by levelTransition and cleared 20 seconds later by transitionDelay.
    /// </summary>
    public bool transitionDelaySpawn = false;


    //scene 0 is home
    public IEnumerator loadScene(int index)
    {
        // The 0.5 s wait gives the "load" animation time to play before the scene is replaced.
        transition.SetTrigger("load");

        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(index);

    }



    /// <summary>
    /// Takes 2 health every 2.5 s. WaitForSeconds keeps counting while paused, but a tick that
    /// lands during a pause does nothing. Starting from 500, health empties after 250 unpaused
    /// ticks, about 625 s, if nothing else changes it.
    /// </summary>
    public IEnumerator healthDecay()
    {
        while (true)
        {
            yield return new WaitForSeconds(2.5f);
            if (!gamePaused)
                health -= 2;
        }
    }

    public IEnumerator ShowBanner()
    {
        // Slides the banner in to y 230, holds it for 5 s, then sends it back to y 700.
        warningBanner.transform.DOLocalMove(new Vector3(0, 230, 0), 0.8f);
        yield return new WaitForSeconds(5);
        warningBanner.transform.DOLocalMove(new Vector3(0, 700,0), 0.8f);
    }

    IEnumerator transitionDelay()
    {
        yield return new WaitForSeconds(20f);
        transitionDelaySpawn = false;
    }

    bool dead = false;
    public void ShowDeadScreen()
    {
        // dead makes every later Update pin health and its text to 0. The high score is saved here
        // when score is at least the stored value.
        dead = true;
        if (score >= PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", score);
        }
        // This uses DOMove with a world position, whereas the pause panel uses DOLocalMove.
        DeathScreen.transform.DOMove(Vector3.zero, 0.7f);
        menuBG.GetComponent<Image>().DOFade(0.7f, 0.5f);
        ShowRunResults();
    }


    void Awake()
    {
        // The decay loop is started from Awake, so it runs for the whole life of this controller.
        StartCoroutine(healthDecay());
        gamePaused = false;

        health = healthMax;
        currentShark = Shark1Preset;

        LevelsObjNext = Level;
        // Passing the camera's z makes the corner point come from the camera's own depth plane.
        worldCam = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));

        // lastPhase is saved after levelTransition has already incremented gamePhase, so a saved 1
        // means phase 2's setup. Value 0 and any unknown value keep the starting layout.
        switch (PlayerPrefs.GetInt("lastPhase"))
        {
            case 0:
                break;

            case 1:
                ShiftToPhase2();
                break;
            case 2:
                ShiftToPhase3();
                break;
            case 3:
                ShiftToPhase4();
                break;
            case 4:
                ShiftToPhase5();
                break;
        }


    }
    private void OnApplicationPause(bool pause)

    {
        // Unity calls this when the app pauses and when it resumes. Both calls open the pause
        // panel.
        menuPhase = 1;
        gamePaused = true;
        menuBG.GetComponent<Image>().DOFade(0.7f, 0.5f);
        PauseObj.transform.DOLocalMove(Vector3.zero, 0.7f);


    }




    // Update is called once per frame
    void Update()
    {
        UpdatePhaseSettings();

        // Escape toggles on menuPhase: 0 opens the panel and pauses, anything else closes it and
        // resumes.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (menuPhase == 0)
            {
                menuPhase = 1;
                gamePaused = true;
                menuBG.GetComponent<Image>().DOFade(0.7f, 0.5f);
                PauseObj.transform.DOLocalMove(Vector3.zero, 0.7f);


            }
            else
            {
                menuPhase = 0;
                gamePaused = false;
                menuBG.GetComponent<Image>().DOFade(0f, 0.5f);
                PauseObj.transform.DOLocalMove(new Vector3(0, 1000, 0), 0.7f);

            }
        }




        // The bar shows health as a fraction of the maximum, for example 250 / 500 gives 0.5. The
        // text is then overwritten with 0 below if health is at or below zero.
        healthFill.fillAmount = (float)health / healthMax;

        healthText.text = "" + health;

        if (dead)
        {
            health = 0;
            healthText.text = "" + 0;
        }

        if (health <= 0)
        {
            health = 0;
            healthText.text = "" + 0;
        }

        if (score >= PlayerPrefs.GetInt("HighScore"))
        {
            PlayerPrefs.SetInt("HighScore", score);
        }

        // The background stays active only while its alpha is nonzero. A fade to exactly 0
        // therefore switches it off once the tween ends, and any later fade-in raises the alpha
        // and switches it back on.
        if (menuBG.GetComponent<Image>().color.a == 0)
        {
            menuBG.gameObject.SetActive(false);

        }
        else
        {
            menuBG.gameObject.SetActive(true);
        }
        
        // Everything below (score text, scrolling, recycling and checkpoints) freezes while
        // paused.
        if(gamePaused)
         return;

        scoreText.text = "" + score;




        //gettign the bages of the levels to move so they are always in view
        LevelsObj1.transform.position = new Vector3(LevelsObj1.transform.position.x - 2f * Time.deltaTime, LevelsObj1.transform.position.y, LevelsObj1.transform.position.z);
        LevelsObj2.transform.position = new Vector3(LevelsObj2.transform.position.x - 2f * Time.deltaTime, LevelsObj2.transform.position.y, LevelsObj2.transform.position.z);
        LevelsObj3.transform.position = new Vector3(LevelsObj3.transform.position.x - 2f * Time.deltaTime, LevelsObj3.transform.position.y, LevelsObj3.transform.position.z);

        // The cave scrolls at the same 2 units per second as the segments, with z forced to 0.
        cavePrefab.transform.position = new Vector3(cavePrefab.transform.position.x - 2f * Time.deltaTime, cavePrefab.transform.position.y, 0);

        //level succedulally zpassed. Level slide is destroued and spawned at the back of the end of the levelslides chain

        if (LevelsObj1.transform.position.x < worldCam.x -35)
        {
            Destroy(LevelsObj1);
            if (LevelsObjNext != null)
            LevelsObj1 = Instantiate(LevelsObjNext, LevelsObj2.transform.parent);
            // The clone starts at the x of the parent's third child, with y and z at 0. It then
            // steps right 0.01 at a time until its child 1 lies past child 0 of the segment it
            // follows, less 0.1. For example, child 1 at 10.0 and a target at 12.0 takes about 191
            // steps.
            LevelsObj1.transform.position = new Vector3(LevelsObj3.transform.parent.GetChild(2).transform.position.x, 0);
            while(LevelsObj1.transform.GetChild(1).transform.position.x <= LevelsObj3.transform.GetChild(0).transform.position.x - 0.1f)
            {
                LevelsObj1.transform.position = new Vector3(LevelsObj1.transform.position.x + 0.01f, 0);
            }
            // Index 3 keeps the new segment after the others under the parent, and any cave clone
            // goes at index 4.
            LevelsObj1.transform.SetSiblingIndex(3);
            if (caveTransition)
            {
                // The clone inherits the current cave's state. It sits at the new segment's
                // position and becomes the one that scrolls.
                cavePrefab = Instantiate(cavePrefab, LevelsObj2.transform.parent);
                cavePrefab.transform.position = LevelsObj1.transform.position;
                caveTransition = false;
                cavePrefab.transform.SetSiblingIndex(4);
            }

        }

      

        // The same recycle for LevelsObj2, which goes after LevelsObj1.
        if (LevelsObj2.transform.position.x < worldCam.x - 35)
        {
            Destroy(LevelsObj2);
            if (LevelsObjNext != null)
                LevelsObj2 = Instantiate(LevelsObjNext, LevelsObj3.transform.parent);
            LevelsObj2.transform.position = new Vector3(LevelsObj1.transform.parent.GetChild(2).transform.position.x, 0);
            while (LevelsObj2.transform.GetChild(1).transform.position.x <= LevelsObj1.transform.GetChild(0).transform.position.x - 0.1f)
            {
                LevelsObj2.transform.position = new Vector3(LevelsObj2.transform.position.x + 0.01f, 0);
            }

            LevelsObj2.transform.SetSiblingIndex(3);
            if (caveTransition)
            {
                cavePrefab = Instantiate(cavePrefab, LevelsObj3.transform.parent);
                cavePrefab.transform.position = LevelsObj2.transform.position;
                caveTransition = false;
                cavePrefab.transform.SetSiblingIndex(4);
            }
        }


        // The same recycle for LevelsObj3, which goes after LevelsObj2.
        if (LevelsObj3.transform.position.x < worldCam.x - 35)
        {
            Destroy(LevelsObj3);
            if (LevelsObjNext != null)
                LevelsObj3 = Instantiate(LevelsObjNext, LevelsObj1.transform.parent);
            LevelsObj3.transform.position = new Vector3(LevelsObj2.transform.parent.GetChild(2).transform.position.x, 0);
            while (LevelsObj3.transform.GetChild(1).transform.position.x <= LevelsObj2.transform.GetChild(0).transform.position.x - 0.1f)
            {
                LevelsObj3.transform.position = new Vector3(LevelsObj3.transform.position.x + 0.01f, 0);
            }
            LevelsObj3.transform.SetSiblingIndex(3);
            if (caveTransition)
            {
                cavePrefab = Instantiate(cavePrefab, LevelsObj1.transform.parent);
                cavePrefab.transform.position = LevelsObj3.transform.position;
                caveTransition = false;
                cavePrefab.transform.SetSiblingIndex(4);
            }
        }




        // A full bar ends the phase. The test is exact, so the fill has to reach precisely 1.
        if (fillBar.fillAmount == 1)
        {
            // Phase 4 is the last one. The bar is held just below full so this branch never fires
            // again.
            if(gamePhase == 4)
            {
                fillBar.fillAmount = 0.999f;
                return;
            }
            fillBar.fillAmount = 0;
            phaseSegment = 0;
            // Runs before the saves so that lastPhase stores the already-incremented phase, the
            // value Awake maps to a ShiftToPhase call.
            levelTransition();
            PlayerPrefs.SetInt("lastScore", score);
            PlayerPrefs.SetInt("lastPhase", gamePhase);
            PlayerPrefs.SetInt("lastSegment", phaseSegment);

            audioManager.Play(audioManager.CheckPoint);


        }





        // First checkpoint at a third of the bar. The fill is bumped to 0.36, and the phaseSegment
        // guard stops it from firing twice. After the full-bar reset to 0, neither checkpoint can
        // fire in the same frame.
        if (fillBar.fillAmount >= 0.33f && phaseSegment == 0)
        {
            phaseSegment = 1;
            fillBar.fillAmount = 0.36f;
            // Pops the shark to 1.9 and settles it at 1.3. Every preset's maxSize rises by 0.2,
            // the new values are saved, and the checkpoint sound plays.
            StartCoroutine(scaleShark(1.3f));
            Shark1Preset.GetComponent<SharkController>().maxSize += 0.2f;
            Shark2Preset.GetComponent<SharkController>().maxSize += 0.2f;
            Shark3Preset.GetComponent<SharkController>().maxSize += 0.2f;
            Shark4Preset.GetComponent<SharkController>().maxSize += 0.2f;
            Shark5Preset.GetComponent<SharkController>().maxSize += 0.2f;
            PlayerPrefs.SetInt("lastScore", score);
            PlayerPrefs.SetInt("lastPhase", gamePhase);
            PlayerPrefs.SetInt("lastSegment", phaseSegment);

            audioManager.Play(audioManager.CheckPoint);
        }

        // Second checkpoint at 0.64. It bumps the fill to 0.67, grows the shark to 1.5 via 2.1,
        // and gives every preset another +0.2 maxSize.
        if (fillBar.fillAmount >= 0.64f && phaseSegment == 1)
        {
            phaseSegment = 2;
            fillBar.fillAmount = 0.67f;
            StartCoroutine(scaleShark(1.5f));
            Shark1Preset.GetComponent<SharkController>().maxSize += 0.2f;
            Shark2Preset.GetComponent<SharkController>().maxSize += 0.2f;
            Shark3Preset.GetComponent<SharkController>().maxSize += 0.2f;
            Shark4Preset.GetComponent<SharkController>().maxSize += 0.2f;
            Shark5Preset.GetComponent<SharkController>().maxSize += 0.2f;
            PlayerPrefs.SetInt("lastScore", score);
            PlayerPrefs.SetInt("lastPhase", gamePhase);
            PlayerPrefs.SetInt("lastSegment", phaseSegment);

            audioManager.Play(audioManager.CheckPoint);
        }
    }


    /// <summary>
    /// Overshoots to endAmount + 0.6 over 0.5 s, then eases back to endAmount. currentShark is read
    /// at each step, so the second tween targets whichever shark is current by then.
    /// </summary>
    IEnumerator scaleShark(float endAmount)
    {
        currentShark.transform.DOScale(endAmount+0.6f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        currentShark.transform.DOScale(endAmount, 0.5f);
    }


    /// <summary>
    /// Enables the Animator on the given transform, then hides that object after 0.25 s.
    /// </summary>
    IEnumerator poofAnim(Transform T)
    {
        T.GetComponent<Animator>().enabled = true;

        yield return new WaitForSeconds(0.25f);
        T.gameObject.SetActive(false);
    }

    /// <summary>
    /// Swaps to the next shark preset at the current shark's position and shows its child 4 at full
    /// alpha before the poof. It sets the new shark's maxSize outright: 1.2, 1.6, 2 or 2.4, which
    /// checkpoints then raise by 0.2 each. Segments already on screen keep their old prefab until
    /// they recycle, and after the next recycle a cave is placed. For gamePhase 4 or above nothing
    /// is swapped and only the counter increments.
    /// </summary>
    public void levelTransition()
    {
        transitionDelaySpawn = true;
        StartCoroutine(transitionDelay());
        switch (gamePhase)
        {
            case 0:
                Shark2Preset.transform.position = Shark1Preset.transform.position;
                Shark1Preset.SetActive(false);
                Shark2Preset.SetActive(true);
                Shark2Preset.transform.GetChild(4).GetComponent<Image>().DOFade(1, 0);
                StartCoroutine(poofAnim(Shark2Preset.transform.GetChild(4)));
                Shark2Preset.GetComponent<SharkController>().maxSize = 1.2f;
                currentShark = Shark2Preset;

                //stopping it from adding more levels at the back and allows thme to appear in the list insted
                LevelsObjNext = Leve2;
                caveTransition = true;
                break;
            case 1:
                Shark3Preset.transform.position = Shark2Preset.transform.position;
                Shark2Preset.SetActive(false);
                Shark3Preset.SetActive(true);
                Shark3Preset.transform.GetChild(4).GetComponent<Image>().DOFade(1, 0);
                StartCoroutine(poofAnim(Shark3Preset.transform.GetChild(4)));
                Shark3Preset.GetComponent<SharkController>().maxSize = 1.6f;
                currentShark = Shark3Preset;
                LevelsObjNext = Leve3;
                caveTransition = true;
                break;
            case 2:
                Shark4Preset.transform.position = Shark3Preset.transform.position;
                Shark3Preset.SetActive(false);
                Shark4Preset.SetActive(true);
                currentShark = Shark4Preset;
                Shark4Preset.transform.GetChild(4).GetComponent<Image>().DOFade(1, 0);

                StartCoroutine(poofAnim(Shark4Preset.transform.GetChild(4)));
                Shark4Preset.GetComponent<SharkController>().maxSize = 2f;
                LevelsObjNext = Leve4;

                caveTransition = true;
                break;
            case 3:
                Shark5Preset.transform.position = Shark4Preset.transform.position;
                Shark4Preset.SetActive(false);
                Shark5Preset.SetActive(true);
                currentShark = Shark5Preset;
                Shark5Preset.transform.GetChild(4).GetComponent<Image>().DOFade(1, 0);
                StartCoroutine(poofAnim(Shark5Preset.transform.GetChild(4)));
                Shark5Preset.GetComponent<SharkController>().maxSize = 2.4f;
                LevelsObjNext = Leve4;

                caveTransition = true;
                break;
            default:
                break;
        }

        gamePhase++;
    }

    /// <summary>
    /// Restores phase 1 at startup. It swaps from Shark1 to Shark2 and at once replaces all three
    /// segments with Leve2 clones at the same positions and at sibling indices 1 to 3.
    /// </summary>
    public void ShiftToPhase2()
    {
        gamePhase = 1;
        Shark2Preset.transform.position = Shark1Preset.transform.position;
        Shark1Preset.SetActive(false);
        Shark2Preset.SetActive(true);
        Shark2Preset.transform.GetChild(4).GetComponent<Image>().DOFade(1, 0);
        StartCoroutine(poofAnim(Shark2Preset.transform.GetChild(4)));

        LevelsObjNext = Leve2;
        currentShark = Shark2Preset;


        // All three clones are created before any old segment is destroyed, because each one is
        // placed at its old segment's position.
        GameObject ogLevel1 = Instantiate(LevelsObjNext, LevelsObj2.transform.parent);
        ogLevel1.transform.SetSiblingIndex(1);
        GameObject ogLevel2 = Instantiate(LevelsObjNext, LevelsObj2.transform.parent);
        ogLevel2.transform.SetSiblingIndex(2);
        GameObject ogLevel3 = Instantiate(LevelsObjNext, LevelsObj2.transform.parent);
        ogLevel3.transform.SetSiblingIndex(3);

        ogLevel1.transform.position = LevelsObj1.transform.position;
        Destroy(LevelsObj1);
        LevelsObj1 = ogLevel1;

        ogLevel2.transform.position = LevelsObj2.transform.position;
        Destroy(LevelsObj2);
        LevelsObj2 = ogLevel2;

        ogLevel3.transform.position = LevelsObj3.transform.position;
        Destroy(LevelsObj3);
        LevelsObj3 = ogLevel3;

    }

    /// <summary>
    /// Restores phase 2: the same swap from Shark1, to Shark3, with every segment rebuilt from
    /// Leve3.
    /// </summary>
    public void ShiftToPhase3()
    {
        gamePhase = 2;
        Shark3Preset.transform.position = Shark1Preset.transform.position;
        Shark1Preset.SetActive(false);
        Shark3Preset.SetActive(true);
        Shark3Preset.transform.GetChild(4).GetComponent<Image>().DOFade(1, 0);
        StartCoroutine(poofAnim(Shark3Preset.transform.GetChild(4)));

        LevelsObjNext = Leve3;
        currentShark = Shark3Preset;


        GameObject ogLevel1 = Instantiate(LevelsObjNext, LevelsObj2.transform.parent);
        ogLevel1.transform.SetSiblingIndex(1);
        GameObject ogLevel2 = Instantiate(LevelsObjNext, LevelsObj2.transform.parent);
        ogLevel2.transform.SetSiblingIndex(2);
        GameObject ogLevel3 = Instantiate(LevelsObjNext, LevelsObj2.transform.parent);
        ogLevel3.transform.SetSiblingIndex(3);

        ogLevel1.transform.position = LevelsObj1.transform.position;
        Destroy(LevelsObj1);
        LevelsObj1 = ogLevel1;

        ogLevel2.transform.position = LevelsObj2.transform.position;
        Destroy(LevelsObj2);
        LevelsObj2 = ogLevel2;

        ogLevel3.transform.position = LevelsObj3.transform.position;
        Destroy(LevelsObj3);
        LevelsObj3 = ogLevel3;

    }
    /// <summary>
    /// Restores phase 3: the same swap from Shark1, to Shark4, with every segment rebuilt from
    /// Leve4.
    /// </summary>
    public void ShiftToPhase4()
    {
        gamePhase = 3;
        Shark4Preset.transform.position = Shark1Preset.transform.position;
        Shark1Preset.SetActive(false);
        Shark4Preset.SetActive(true);
        Shark4Preset.transform.GetChild(4).GetComponent<Image>().DOFade(1, 0);
        StartCoroutine(poofAnim(Shark4Preset.transform.GetChild(4)));

        LevelsObjNext = Leve4;
        currentShark = Shark4Preset;


        GameObject ogLevel1 = Instantiate(LevelsObjNext, LevelsObj2.transform.parent);
        ogLevel1.transform.SetSiblingIndex(1);
        GameObject ogLevel2 = Instantiate(LevelsObjNext, LevelsObj2.transform.parent);
        ogLevel2.transform.SetSiblingIndex(2);
        GameObject ogLevel3 = Instantiate(LevelsObjNext, LevelsObj2.transform.parent);
        ogLevel3.transform.SetSiblingIndex(3);

        ogLevel1.transform.position = LevelsObj1.transform.position;
        Destroy(LevelsObj1);
        LevelsObj1 = ogLevel1;

        ogLevel2.transform.position = LevelsObj2.transform.position;
        Destroy(LevelsObj2);
        LevelsObj2 = ogLevel2;

        ogLevel3.transform.position = LevelsObj3.transform.position;
        Destroy(LevelsObj3);
        LevelsObj3 = ogLevel3;

    }
    /// <summary>
    /// Restores phase 4: the same swap from Shark1, to Shark5, again with Leve4 segments.
    /// </summary>
    public void ShiftToPhase5()
    {
        gamePhase = 4;
        Shark5Preset.transform.position = Shark1Preset.transform.position;
        Shark1Preset.SetActive(false);
        Shark5Preset.SetActive(true);
        Shark5Preset.transform.GetChild(4).GetComponent<Image>().DOFade(1, 0);
        StartCoroutine(poofAnim(Shark5Preset.transform.GetChild(4)));

        LevelsObjNext = Leve4;
        currentShark = Shark5Preset;


        GameObject ogLevel1 = Instantiate(LevelsObjNext, LevelsObj2.transform.parent);
        ogLevel1.transform.SetSiblingIndex(1);
        GameObject ogLevel2 = Instantiate(LevelsObjNext, LevelsObj2.transform.parent);
        ogLevel2.transform.SetSiblingIndex(2);
        GameObject ogLevel3 = Instantiate(LevelsObjNext, LevelsObj2.transform.parent);
        ogLevel3.transform.SetSiblingIndex(3);

        ogLevel1.transform.position = LevelsObj1.transform.position;
        Destroy(LevelsObj1);
        LevelsObj1 = ogLevel1;

        ogLevel2.transform.position = LevelsObj2.transform.position;
        Destroy(LevelsObj2);
        LevelsObj2 = ogLevel2;

        ogLevel3.transform.position = LevelsObj3.transform.position;
        Destroy(LevelsObj3);
        LevelsObj3 = ogLevel3;

    }
}
