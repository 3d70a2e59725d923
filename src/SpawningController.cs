/*
 * Spawns fish for the current game phase and carries them along. The spawner object drifts left at
 * 1 unit per second while unpaused, and each fish is created as its child, so that drift moves
 * them too. A coroutine calls Spawn every 0.9 s and polls every 0.2 s while paused. Spawn picks a
 * prefab and size by phase and rejects rolls too large for the current phaseSegment by destroying
 * the fish and trying again. It places the kept fish past the right edge at a random height and
 * adds a health fish one time in eight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class SpawningController : MonoBehaviour
{
    /// <summary>
    /// Prefabs are indexed by phase. Phase 0 draws from 0 to 3, and phases 1 to 4 draw from 0 up to
    /// 7, 8, 9 and 10, so phase 4 needs at least 11 entries.
    /// </summary>
    public List<GameObject> ListOfFish = new List<GameObject>();
    /// <summary>
    /// System.Random picks prefabs and sizes; heights use UnityEngine.Random.
    /// </summary>
    System.Random rnd = new System.Random();
    Vector2 worldCam;  
    GameController control;
    void Awake()
    {
        control = GameObject.Find("GM").GetComponent<GameController>();
        // The screen's top-right corner in world space, taken once in Awake and reused for every
        // spawn.
        worldCam = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        StartCoroutine(SpawningCoroutine());
    }

    // Update is called once per frame
    void Update()
    {
        if (control.gamePaused)
        {
            return;
        }
        transform.position = new Vector3(transform.position.x - Time.deltaTime, transform.position.y, transform.position.z);
    }

    IEnumerator SpawningCoroutine()
    {
        // gamePaused is checked only before each wait. A pause that begins during the 0.9 s wait
        // still gets one spawn when that wait ends.
        while (true)
        {
            if (control.gamePaused)
            {
                yield return new WaitForSeconds(0.2f);
            }
            else
            {
                yield return new WaitForSeconds(0.9f);
                Spawn();
            }
        }
    }
    void Spawn() 
        {        
        // In every case below, a fish that is kept is marked eatable. The cases differ only in
        // prefab range, size and which rolls are rejected.
        GameObject fish = null;
        
        int fishIndex, sizeRoll;
        switch (control.gamePhase)
        {
            case 0:
                // Indices 0 to 3; sizeRoll picks small (0 to 2, 3 in 5), medium (3) or large (4).
                fishIndex = rnd.Next(0, 4);
                sizeRoll = rnd.Next(0, 5);
                fish = Instantiate(ListOfFish[fishIndex], this.transform);
                if (sizeRoll < 3)
                {                                 
                    fish.GetComponent<Fish>().size = 0.7f;
                    fish.GetComponent<Fish>().eatable = true;
                }
                else if (sizeRoll == 3)
                {                
                    fish.GetComponent<Fish>().size = 1;
                    // Medium fish need phaseSegment 1 or more. At segment 0 the fish is destroyed
                    // and Spawn runs again, so at segment 0 only small rolls are kept, 3 times in
                    // 5.
                    if(control.phaseSegment > 0)
                    {
                        fish.GetComponent<Fish>().eatable = true;
                    }
                    else
                    {                        
                        Destroy(fish);
                        // The recursive call does its own positioning and health roll, and this
                        // return skips both for the rejected fish, so each kept fish gets exactly
                        // one of each. Destroy removes the rejected object at the end of the
                        // frame.
                        Spawn();
                        return;
                    }
                }
                else if (sizeRoll == 4)
                {             
                    fish.GetComponent<Fish>().size = 1.3f;
                    // Large fish need phaseSegment 2 or more; at segment 0 or 1 a size roll of 4
                    // is rejected the same way.
                    if (control.phaseSegment > 1)
                    {
                        fish.GetComponent<Fish>().eatable = true;
                    }
                    else
                    {                        
                        Destroy(fish);
                        Spawn();
                        return;
                    }
                }
                break;
            case 1:
                fishIndex = rnd.Next(0, 8);
                fish = Instantiate(ListOfFish[fishIndex], this.transform);
                sizeRoll = rnd.Next(0, 3);
                // Indices 0 to 3 are eatable at any of the three sizes; only rolls on indices 4 to
                // 7 face the segment checks. At segment 0, half the rolls land on 4 to 7 and two
                // thirds of those are rejected, so one first roll in three is redone.
                if (fishIndex <= 3)
                {
                    fish.GetComponent<Fish>().eatable = true;
                    switch (sizeRoll)
                    {
                        case 0:
                            fish.GetComponent<Fish>().size = 0.7f;
                            break;
                        case 1:
                            fish.GetComponent<Fish>().size = 1f;
                            break;
                        case 2:
                            fish.GetComponent<Fish>().size = 1.3f;
                            break;
                    }
                }
                else if (sizeRoll == 0)
                {               
                    fish.GetComponent<Fish>().size = 0.7f;
                    fish.GetComponent<Fish>().eatable = true;
                }
                else if (sizeRoll == 1)
                {                 
                    fish.GetComponent<Fish>().size = 1;
                    // Medium gated fish are kept from segment 1 on.
                    if (control.phaseSegment > 0)
                    {
                        fish.GetComponent<Fish>().eatable = true;
                    }
                    else
                    {                         
                        Destroy(fish);
                        Spawn();
                        return;
                    }
                }
                else if (sizeRoll == 2)
                {             
                    fish.GetComponent<Fish>().size = 1.3f;
                    // Large gated fish are kept from segment 2 on, so from there no roll in this
                    // phase is rejected.
                    if (control.phaseSegment > 1)
                    {
                        fish.GetComponent<Fish>().eatable = true;
                    }
                    else
                    {                        
                        Destroy(fish);
                        Spawn();
                        return;
                    }
                }
                break;
            case 2:
                fishIndex = rnd.Next(0, 9);
                fish = Instantiate(ListOfFish[fishIndex], this.transform);
                sizeRoll = rnd.Next(0, 3);
                // Phase 2 allows any size for indices 0 to 7, and only index 8 is gated. At
                // segment 0 a first roll is rejected 2 times in 27: one ninth of the rolls times
                // two thirds.
                if (fishIndex <= 7)
                {
                    fish.GetComponent<Fish>().eatable = true;
                    switch (sizeRoll)
                    {
                        case 0:
                            fish.GetComponent<Fish>().size = 0.7f;
                            break;
                        case 1:
                            fish.GetComponent<Fish>().size = 1f;
                            break;
                        case 2:
                            fish.GetComponent<Fish>().size = 1.3f;
                            break;
                    }
                }
                else if (sizeRoll == 0)
                {            
                    fish.GetComponent<Fish>().size = 0.7f;
                    fish.GetComponent<Fish>().eatable = true;
                }
                else if (sizeRoll == 1)
                {                
                    fish.GetComponent<Fish>().size = 1;
                    if (control.phaseSegment > 0)
                    {
                        fish.GetComponent<Fish>().eatable = true;
                    }
                    else
                    {                        
                        Destroy(fish);
                        Spawn();
                        return;
                    }
                }
                else if (sizeRoll == 2)
                {               
                    fish.GetComponent<Fish>().size = 1.3f;
                    if (control.phaseSegment > 1)
                    {
                        fish.GetComponent<Fish>().eatable = true;
                    }
                    else
                    {                         
                        Destroy(fish);
                        Spawn();
                        return;
                    }
                }
                break;
            case 3:
                fishIndex = rnd.Next(0, 10);
                fish = Instantiate(ListOfFish[fishIndex], this.transform);
                sizeRoll = rnd.Next(0, 3);
                // Phase 3 frees indices 0 to 8 and gates only index 9, so at segment 0 a first
                // roll is rejected 1 time in 15.
                if (fishIndex <= 8)
                {
                    fish.GetComponent<Fish>().eatable = true;
                    switch (sizeRoll)
                    {
                        case 0:
                            fish.GetComponent<Fish>().size = 0.7f;
                            break;
                        case 1:
                            fish.GetComponent<Fish>().size = 1f;
                            break;
                        case 2:
                            fish.GetComponent<Fish>().size = 1.3f;
                            break;
                    }
                }
                else if (sizeRoll == 0)
                {               
                    fish.GetComponent<Fish>().size = 0.7f;
                    fish.GetComponent<Fish>().eatable = true;
                }
                else if (sizeRoll == 1)
                {                
                    fish.GetComponent<Fish>().size = 1;
                    if (control.phaseSegment > 0)
                    {
                        fish.GetComponent<Fish>().eatable = true;
                    }
                    else
                    {                         
                        Destroy(fish);
                        Spawn();
                        return;
                    }
                }
                else if (sizeRoll == 2)
                {               
                    fish.GetComponent<Fish>().size = 1.3f;
                    if (control.phaseSegment > 1)
                    {
                        fish.GetComponent<Fish>().eatable = true;
                    }
                    else
                    {                        
                        Destroy(fish);
                        Spawn();
                        return;
                    }
                }
                break;
            case 4:
                fishIndex = rnd.Next(0, 11);
                fish = Instantiate(ListOfFish[fishIndex], this.transform);
                sizeRoll = rnd.Next(0, 3);
                // Phase 4 frees indices 0 to 9 and gates only index 10, so at segment 0 a first
                // roll is rejected 2 times in 33.
                if (fishIndex <= 9)
                {
                    fish.GetComponent<Fish>().eatable = true;
                    switch (sizeRoll)
                    {
                        case 0:
                            fish.GetComponent<Fish>().size = 0.7f;
                            break;
                        case 1:
                            fish.GetComponent<Fish>().size = 1f;
                            break;
                        case 2:
                            fish.GetComponent<Fish>().size = 1.3f;
                            break;
                    }
                }
                else if (sizeRoll == 0)
                {              
                    fish.GetComponent<Fish>().size = 0.7f;
                    fish.GetComponent<Fish>().eatable = true;
                }
                else if (sizeRoll == 1)
                {                
                    fish.GetComponent<Fish>().size = 1;
                    if (control.phaseSegment > 0)
                    {
                        fish.GetComponent<Fish>().eatable = true;
                    }
                    else
                    {                       
                        Destroy(fish);
                        Spawn();
                        return;
                    }
                }
                else if (sizeRoll == 2)
                {                
                    fish.GetComponent<Fish>().size = 1.3f;
                    if (control.phaseSegment > 1)
                    {
                        fish.GetComponent<Fish>().eatable = true;
                    }
                    else
                    {                         
                        Destroy(fish);
                        Spawn();
                        return;
                    }
                }
                break;           
        }
        // From phase 3 the upper spawn limit is the Top bound's height; earlier phases use 70% of
        // screen height.
        if (control.gamePhase >= 3)
        {
            fish.transform.position = new Vector2(worldCam.x * 2, Random.Range(-worldCam.y + 1, control.Top.transform.position.y - 1));
        }
        else
        {
            // With worldCam.y at 5, heights here run from -4 up to 3.5.
            fish.transform.position = new Vector2(worldCam.x * 2, Random.Range(-worldCam.y + 1, worldCam.y * 0.7f));
        }
        // On one roll in eight (a 3 out of 0 to 7), a small eatable health fish is added at its
        // own random height, besides the fish just placed.
        if (rnd.Next(0, 8) == 3)
        {
            // Reassigning fish leaves the fish placed above where it is.
            fish = Instantiate(control.HealthFish, this.transform);
            fish.GetComponent<Fish>().healthFish = true;
            fish.GetComponent<Fish>().eatable = true;
            fish.GetComponent<Fish>().size = 0.7f;
            if (control.gamePhase >= 3)
            {
                fish.transform.position = new Vector2(worldCam.x * 2, Random.Range(-worldCam.y + 1, control.Top.transform.position.y - 1));
            }
            else
            {
                fish.transform.position = new Vector2(worldCam.x * 2, Random.Range(-worldCam.y + 1, worldCam.y * 0.7f));
            }
        }
    }     
}
