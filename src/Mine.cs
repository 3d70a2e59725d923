/*
 * Makes a mine that appears past the right edge at a random height and drifts left at 2 units per
 * second while the game is not paused. When it touches the shark it takes 25 health from
 * GameController, enables its animator and flashes the shark's damage overlay. It then plays the
 * hurt and explosion sounds and deactivates itself 0.15 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Mine : MonoBehaviour
{
    Vector3 worldCam;
    GameController control;
    // Start is called before the first frame update
    void Start()
    {
        control = GameObject.Find("GM").GetComponent<GameController>();
        // World position of the screen's top-right corner, used for the spawn x and the height
        // range.
        worldCam = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        // This placement is replaced at once by the branch below.
        this.gameObject.transform.position = new Vector3(worldCam.x * 2, -worldCam.y * 0.7f);
        // From phase 3 the upper spawn limit is the Top bound's height rather than 70% of screen
        // height.
        if (control.gamePhase >= 3)
        {
            transform.position = new Vector2(worldCam.x * 2, Random.Range(-worldCam.y + 1, control.Top.transform.position.y - 1));
        }
        else
        {
            // With worldCam.y at 5, heights fall between -4 and 3.5.
            transform.position = new Vector2(worldCam.x * 2, Random.Range(-worldCam.y + 1, worldCam.y * 0.7f));
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (control.gamePaused)
        {
            return;
        }
        transform.position = new Vector3(transform.position.x - 2 * Time.deltaTime, transform.position.y, transform.position.z);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<SharkController>() != null)
        {
            if (!control.gamePaused)
            {
                // Clamps at zero.
                if (control.health - 25 <= 0)
                {
                    control.health = 0;
                }
                else
                {
                    // Health 30 drops to 5; health of 25 or less becomes 0.
                    control.health -= 25;
                }
            }
            // The animator and the deactivation run even while paused; only the health loss waits
            // on gamePaused.
            gameObject.GetComponent<Animator>().enabled = true;
            StartCoroutine(Destroy());
            // The flash is started on the shark, so it keeps running after this mine is
            // deactivated.
            collision.GetComponent<SharkController>().StartCoroutine(collision.GetComponent<SharkController>().takeDmg());
        }
        
    }
    void OnTriggerExit2D(Collider2D collision)
    {
    }
    IEnumerator Destroy()
    {
        control.audioManager.Play(control.audioManager.hurt);
        control.audioManager.Play(control.audioManager.explosion2);
        yield return new WaitForSeconds(.15f);
        gameObject.SetActive(false);
    }
}
