using UnityEngine;

/// <summary>
/// Swims left at the phase's currSpeed while the game runs; once the shark's radar has seen it,
/// it flees along the shark's heading at half that speed, slower than the shark. Caught, it is
/// eaten: the score rises, the fill bar grows by fishPower percent and a health fish gives 25
/// health back. Its size is its scale; it goes once it is far off the screen.
/// </summary>
public class Fish : MonoBehaviour
{
    public float size = 1;
    public bool eatable, healthFish, caught, danger;
    public GameObject Shark;
    public Vector2 SharkDir;
    GameController control;
    Vector2 worldCam;

    void Awake()
    {
        control = GameObject.Find("GM").GetComponent<GameController>();
        worldCam = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
    }

    void Update()
    {
        transform.localScale = new Vector3(size, size, 1);
        if (control.gamePaused)
        {
            return;
        }
        if (caught)
        {
            control.score++;
            control.fillBar.fillAmount += control.fishPower / 100;
            if (healthFish)
            {
                control.health = Mathf.Min(control.health + 25, 500);
            }
            Destroy(gameObject);
            return;
        }
        Vector2 step = danger ? SharkDir * control.currSpeed * 0.5f : new Vector2(-control.currSpeed, 0);
        transform.position += (Vector3)(step * Time.deltaTime);
        if (transform.position.x < -worldCam.x * 3 || transform.position.x > worldCam.x * 3)
        {
            Destroy(gameObject);
        }
    }
}
