/*
 * Makes a torpedo that starts past the right edge at a random height and moves left at 4 units per
 * second unless the game is paused. When it touches the shark it takes 25 health if the game is
 * not paused, plays its animator and flashes the shark's damage overlay. After the hurt and
 * explosion1 sounds, it deactivates itself 0.15 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Torpedo : MonoBehaviour
{
    Vector3 worldCam;
    GameController control;
    // Start is called before the first frame update
    void Start()
    {
        control = GameObject.Find("GM").GetComponent<GameController>();
        worldCam = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        // Replaced right away by the height chosen below.
        this.gameObject.transform.position = new Vector3(worldCam.x * 2, -worldCam.y * 0.7f);
        if (control.gamePhase >= 3)
        {
            transform.position = new Vector2(worldCam.x * 2, Random.Range(-worldCam.y + 1, control.Top.transform.position.y - 1));
        }
        else
        {
            // With worldCam.y at 5, the torpedo starts between -4 and 3.5 high.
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
        transform.position = new Vector3(transform.position.x - 4 * Time.deltaTime, transform.position.y, transform.position.z);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<SharkController>() != null)
        {
            if (!control.gamePaused)
            {
                // Clamped at zero.
                if (control.health - 25 <= 0)
                {
                    control.health = 0;
                }
                else
                {
                    // Health 40 drops to 15; health of 25 or less clamps to 0.
                    control.health -= 25;
                }
            }
            // The animator and the deactivation run even while paused; only the health loss waits
            // on gamePaused.
            gameObject.GetComponent<Animator>().enabled = true;
            StartCoroutine(Destroy());
            // The flash is started on the shark, so it survives this torpedo being deactivated.
            collision.GetComponent<SharkController>().StartCoroutine(collision.GetComponent<SharkController>().takeDmg());
        }

    }
    void OnTriggerExit2D(Collider2D collision)
    {
    }
    /// <summary>
    /// Deactivates the object rather than destroying it.
    /// </summary>
    IEnumerator Destroy()
    {
        control.audioManager.Play(control.audioManager.hurt);
        control.audioManager.Play(control.audioManager.explosion1);
        yield return new WaitForSeconds(0.15f);
        gameObject.SetActive(false);
    }
}
