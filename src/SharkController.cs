/*
 * Moves the player shark from joystick input and reacts to what it touches. On each unpaused
 * frame, Update checks for death and sets facing and tilt. It then builds speedAndDirection as
 * this frame's displacement, zeroing any axis pushed into a wall whose flag is set, and adds it to
 * the position. Trigger entries deal puffer damage, mark eatable fish as caught or warn them
 * through their radar, and set the wall flags that exits clear. At zero health, Die pauses the
 * game, sinks the shark and calls GameController.ShowDeadScreen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;

public class SharkController : MonoBehaviour
{   
    public Joystick joyStick;
    public float speed = 2f;
    public Direction lastFrameDir = Direction.Right;
    public Direction direction = Direction.Right;
    /// <summary>
    /// This is a per-frame offset already scaled by deltaTime, not a velocity; GameController.Pause
    /// saves it and sets it to zero.
    /// </summary>
    public Vector2 speedAndDirection;
    public float maxSize = 0.8f;
    /// <summary>
    /// Tilt about z. Each frame of up input adds 1.1 while level or below and 0.6 above level,
    /// until 15 is reached, so the tilt peaks below 15.6. Down input mirrors this toward -15.6.
    /// </summary>
    public float elevation;
    public int currRotation;
    public Image fillBar;
    /// <summary>
    /// Each flag is true while the shark is inside the trigger named Left, Right, Top or Bot.
    /// </summary>
    bool leftBound, rightBound, topBound, botBound;


    GameController control;
    public Sprite deathSprite;
    public Sprite normalSprite;
    private void Awake()
    {
        // Whatever sprite the shark's Image shows at Awake replaces the inspector value.
        normalSprite = this.gameObject.GetComponent<Image>().sprite;
        control = GameObject.Find("GM").GetComponent<GameController>();
    }
    /// <summary>
    /// Setting gamePaused here makes Update return early from then on, so Die is started only once.
    /// </summary>
    IEnumerator Die()
    {
        control.health = 0;
        control.gamePaused = true;
        gameObject.GetComponent<Image>().sprite = deathSprite;
        // The sink lasts 1 s, but ShowDeadScreen is called after 0.6 s while the shark is still
        // moving.
        gameObject.transform.DOLocalMove(new Vector3(this.gameObject.transform.localPosition.x, this.gameObject.transform.localPosition.y - 150), 1);
        yield return new WaitForSeconds(0.6f);
        control.ShowDeadScreen();
    }
    void Update()
    {
        if(control.gamePaused)
        {
            return;
        }
        if(control.health <= 0)
        {
            StartCoroutine(Die());
        }
        // A yaw of 180 turns the shark to face left, and 0 to face right.
        if (lastFrameDir != direction)
        {
            if (direction == Direction.Left)
                currRotation = 180;
            else
                currRotation = 0;
        }
        // A fresh 0.3 s rotation tween toward the current yaw and tilt is started every frame.
        gameObject.transform.DORotate(new Vector3(gameObject.transform.rotation.x, currRotation, elevation), .3f);
        lastFrameDir = direction;
        // Readings between -0.3 and 0.3 count as no input on that axis.
        if (joyStick.Horizontal >= 0.3f)
        {
            direction = Direction.Right;
            if (!rightBound)
            {
                // A speed of 2 at 60 frames per second moves the shark about 0.033 units per
                // frame.
                speedAndDirection = new Vector2(speed * Time.deltaTime , speedAndDirection.y);
            }
            else
            {
                speedAndDirection = new Vector2(0, speedAndDirection.y);
            }
        }
        else if (joyStick.Horizontal <= -0.3f)
        {
            direction = Direction.Left;
            if (!leftBound)
            {
                speedAndDirection = new Vector2(-speed * Time.deltaTime, speedAndDirection.y);
            }
            else
            {
                speedAndDirection = new Vector2(0, speedAndDirection.y);
            }
        }
        else
            speedAndDirection = new Vector2(0, speedAndDirection.y);
        if (joyStick.Vertical >= 0.3f)
        {
            if (elevation < 15)
            {
                if (elevation <= 0)
                    elevation += 1.1f;
                else
                    elevation += 0.6f;
            }
            if (!topBound)
            {
                speedAndDirection = new Vector2(speedAndDirection.x, speed * Time.deltaTime);
            }
            else
            {
                speedAndDirection = new Vector2(speedAndDirection.x, 0);
            }
        }
        else if (joyStick.Vertical <= -0.3f)
        {
            if (elevation > -15)
            {
                if (elevation >= 0)
                    elevation -= 1.1f;
                else
                    elevation -= 0.6f;
            }
            if (!botBound)
            {
                speedAndDirection = new Vector2(speedAndDirection.x, -speed * Time.deltaTime);
            }
            else
            {
                speedAndDirection = new Vector2(speedAndDirection.x, 0);
            }
        }
        else
        {
            // With no vertical input the tilt eases back toward level by 1.1 per frame and stops
            // there.
            if (elevation > 1.1f)
                elevation -= 1.1f;
            else if (elevation < -1.1f)
                elevation += 1.1f;
            else
                elevation = 0;
            // With no vertical input the shark stops moving vertically at once, while the tilt
            // eases back.
            speedAndDirection = new Vector2(speedAndDirection.x, 0);
        }
        // Movement is written straight to the transform, not through physics.
        transform.position += new Vector3(speedAndDirection.x,speedAndDirection.y, 0f);
    }
    public IEnumerator takeDmg()
    {
        // The fourth child must carry an Image; it fades in over 0.5 s, then fades out.
        gameObject.transform.GetChild(3).GetComponent<Image>().DOFade(1f, .5f);
        yield return new WaitForSeconds(.5f);
        gameObject.transform.GetChild(3).GetComponent<Image>().DOFade(0f, .5f);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        // The hurt sound plays even while paused; only the health loss waits on gamePaused.
        if (collision.tag == "PuffDmg")
        {
            control.audioManager.Play(control.audioManager.hurt);
            if (!control.gamePaused)
            {
                if (control.health - 25 <= 0)
                {
                    control.health = 0;
                }
                else
                {
                    control.health -= 25;
                }
            }
            StartCoroutine(takeDmg());
        }
        if (collision.tag == "FishCollider")
        {
            // A non-eatable fish only starts the banner, once per run through firstEncounter. The
            // method then returns before any of the checks below for this collider.
            if (!collision.gameObject.GetComponent<Fish>().eatable)
            {
                if(!control.firstEncounter)
                {
                    control.firstEncounter = true;
                    control.showBannerCor = control.StartCoroutine(control.ShowBanner());
                }

                return;
            }
            collision.transform.gameObject.GetComponent<Fish>().Shark = gameObject;
            collision.transform.gameObject.GetComponent<Fish>().caught = true;
        }
            if (collision.tag == "FishRadar")
        {
            if (!collision.transform.parent.gameObject.GetComponent<Fish>().eatable)
            {
                return;
            }
            // Fish get the normalized displacement, which is a zero vector when the shark is
            // still.
            collision.transform.parent.gameObject.GetComponent<Fish>().SharkDir = speedAndDirection.normalized;
            collision.transform.parent.gameObject.GetComponent<Fish>().danger = true;
        }

        // Walls are matched by object name, not by tag.
        if (collision.name == "Bot")
        {
            Debug.Log("asd");
            botBound = true;
        }
        if (collision.name == "Top")
        {
            Debug.Log("asd");
            topBound = true;
        }
        if (collision.name == "Left")
        {
            Debug.Log("asd");
            leftBound = true;
        }
        if (collision.name == "Right")
        {
            Debug.Log("asd");
            rightBound = true;
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name == "Bot")
        {
            Debug.Log("asd");
            botBound = false;
        }
        if (collision.name == "Top")
        {
            Debug.Log("asd");
            topBound = false;
        }
        if (collision.name == "Left")
        {
            Debug.Log("asd");
            leftBound = false;
        }
        if (collision.name == "Right")
        {
            Debug.Log("asd");
            rightBound = false;
        }
    }
}
