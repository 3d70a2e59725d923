/*
 * Makes a puffer fish that spawns past the right edge at a random height and swims left at 4 units
 * per second unless the game is paused. While the shark is inside its trigger it shows the Puffed
 * sprite at 132 by 132, and on exit it returns to notPuffed at 116 by 70. Health loss is handled
 * in SharkController through colliders tagged PuffDmg.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class pufferFish : MonoBehaviour
{
    public Sprite Puffed;
    public Sprite notPuffed;

    Vector3 worldCam;
    GameController control;
    // Start is called before the first frame update
    void Start()
    {
        control = GameObject.Find("GM").GetComponent<GameController>();
        worldCam = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        // Replaced at once by the branch below. From phase 3 the top of the range is the Top
        // object's height less 1.
        this.gameObject.transform.position = new Vector3(worldCam.x * 2, -worldCam.y * 0.7f);
        if (control.gamePhase >= 3)
        {
            transform.position = new Vector2(worldCam.x * 2, Random.Range(-worldCam.y + 1, control.Top.transform.position.y - 1));
        }
        else
        {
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
            // The Image must sit on this same object.
            gameObject.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(132f, 132f);
            gameObject.GetComponent<Image>().sprite = Puffed;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.GetComponent<SharkController>() != null)
        {
            gameObject.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(116f, 70f);
            gameObject.GetComponent<Image>().sprite = notPuffed;
        }
    }
}
