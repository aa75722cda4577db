/*
 * Runs one level chosen by the saved Level_num, which Start handles for values 0 to 29; the
 * remainder of that number divided by 3 picks one of three mission kinds, built around Fire,
 * Victums or Roits. Start turns on the matching Player entry and pick object, sets the countdown
 * and starts TimeLeft; the trigger callbacks on this object then carry each mission from its
 * pickup trigger to its drop trigger. Pickup and drop freeze the Rigidbody position and pause or
 * resume Time.timeScale around instruction panels, and coroutines undo these after fixed waits.
 * Each success path ends in UnlockLevels and the complete panel, run at most once per scene
 * through IsLevelUnlockCall; touching Water or the countdown reaching zero shows the fail panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Belongs on the player object that carries the Rigidbody and collider, because
/// GetComponent&lt;Rigidbody&gt;() and the trigger and collision callbacks all act on the object
/// this script is attached to.
/// </summary>
public class GamePlay : MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps its value across scene loads; this class only sets it to true when a
    /// level is completed and never resets it.
    /// </summary>
    public static bool NextLevel = false;
    public GameObject PlayPanel;
    public GameObject LevelCompletePanel;
    public GameObject LevelFailPanel;
    public GameObject Instruction_Panel_1;
    public GameObject Instruction_Panel_2;
    public GameObject Instruction_Panel_3;
    public GameObject Good_job_Panel;


    /// <summary>
    /// Counts physics steps spent inside a PickPassenger trigger; the pickup fires only after it
    /// passes 100, so the player must stay in the zone for about a hundred fixed updates.
    /// </summary>
    int pickupSteps = 0;


    public GameObject Fire_Camera;

    /// <summary>
    /// One pick object per level, where Pick_level_N belongs to Level_num N-1; Start hides them all
    /// and then shows only the one for the current level.
    /// </summary>
    public GameObject Pick_level_1;
    public GameObject Pick_level_2;
    public GameObject Pick_level_3;
    public GameObject Pick_level_4;
    public GameObject Pick_level_5;
    public GameObject Pick_level_6;
    public GameObject Pick_level_7;
    public GameObject Pick_level_8;
    public GameObject Pick_level_9;
    public GameObject Pick_level_10;
    public GameObject Pick_level_11;
    public GameObject Pick_level_12;
    public GameObject Pick_level_13;
    public GameObject Pick_level_14;
    public GameObject Pick_level_15;
    public GameObject Pick_level_16;
    public GameObject Pick_level_17;
    public GameObject Pick_level_18;
    public GameObject Pick_level_19;
    public GameObject Pick_level_20;
    public GameObject Pick_level_21;
    public GameObject Pick_level_22;
    public GameObject Pick_level_23;
    public GameObject Pick_level_24;
    public GameObject Pick_level_25;
    public GameObject Pick_level_26;
    public GameObject Pick_level_27;
    public GameObject Pick_level_28;
    public GameObject Pick_level_29;
    public GameObject Pick_level_30;

    /// <summary>
    /// Drop targets shown at pickup time: Drop_Point_20 for fire and Roits levels, and
    /// Drop_Point_1, _2 or _12 for the Victums levels, depending on the level number.
    /// </summary>
    public GameObject Drop_Point_1;
    public GameObject Drop_Point_2;
    public GameObject Drop_Point_12;
    public GameObject Drop_Point_20;
    /// <summary>
    /// Start sets this to the same value as Level_num.
    /// </summary>
    int Location;

    public GameObject WaterFall;
    public GameObject TimeImage;

    /// <summary>
    /// Three entries, indexed by Level_num modulo 3; Start activates exactly one of them for levels
    /// 0 to 29.
    /// </summary>
    public GameObject[] Player;
    public Text TimeText;
    /// <summary>
    /// Seconds left in the level; Start sets it for each level and TimeLeft counts it down once per
    /// scaled second.
    /// </summary>
    int time;
    /// <summary>
    /// Becomes true after the first completion, so UnlockLevels, the panels and the ad calls run
    /// only once even if several completion paths fire.
    /// </summary>
    bool IsLevelUnlockCall;
    public GameObject Fire;
    public GameObject Victums;
    public GameObject Ambulance_Staff;
    public GameObject Roits;
    Animator playerAnimator;
    int j;

    void Start()
    {

        // Swaps the ad layout for gameplay; the complete and fail paths reverse this by removing
        // the small ad and showing the large one.
        adsManager.Instance.removeLargeAdTopRight();
        adsManager.Instance.showSmallAdTopLeft();

        Pick_level_1.SetActive(false);
        Pick_level_2.SetActive(false);
        Pick_level_3.SetActive(false);
        Pick_level_4.SetActive(false);
        Pick_level_5.SetActive(false);
        Pick_level_6.SetActive(false);
        Pick_level_7.SetActive(false);
        Pick_level_8.SetActive(false);
        Pick_level_9.SetActive(false);
        Pick_level_10.SetActive(false);
        Pick_level_11.SetActive(false);
        Pick_level_12.SetActive(false);
        Pick_level_13.SetActive(false);
        Pick_level_14.SetActive(false);
        Pick_level_15.SetActive(false);
        Pick_level_16.SetActive(false);
        Pick_level_17.SetActive(false);
        Pick_level_18.SetActive(false);
        Pick_level_19.SetActive(false);
        Pick_level_20.SetActive(false);
        Pick_level_21.SetActive(false);
        Pick_level_22.SetActive(false);
        Pick_level_23.SetActive(false);
        Pick_level_24.SetActive(false);
        Pick_level_25.SetActive(false);
        Pick_level_26.SetActive(false);
        Pick_level_27.SetActive(false);
        Pick_level_28.SetActive(false);
        Pick_level_29.SetActive(false);
        Pick_level_30.SetActive(false);

        print("dfdddddddddddddddddddd");

        print("Player is " + PlayerPrefs.GetInt("BusSelected"));

        // Picks the player object by remainder: for example, Level_num 7 gives 7 mod 3 = 1, so
        // only Player[1] is turned on.
        if (PlayerPrefs.GetInt("Level_num") == 0 || PlayerPrefs.GetInt("Level_num") == 3 || PlayerPrefs.GetInt("Level_num") == 6 || PlayerPrefs.GetInt("Level_num") == 9 || PlayerPrefs.GetInt("Level_num") == 12 || PlayerPrefs.GetInt("Level_num") == 15 || PlayerPrefs.GetInt("Level_num") == 18 || PlayerPrefs.GetInt("Level_num") == 21 || PlayerPrefs.GetInt("Level_num") == 24 || PlayerPrefs.GetInt("Level_num") == 27)
        {
            Player[0].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level_num") == 1 || PlayerPrefs.GetInt("Level_num") == 4 || PlayerPrefs.GetInt("Level_num") == 7 || PlayerPrefs.GetInt("Level_num") == 10 || PlayerPrefs.GetInt("Level_num") == 13 || PlayerPrefs.GetInt("Level_num") == 16 || PlayerPrefs.GetInt("Level_num") == 19 || PlayerPrefs.GetInt("Level_num") == 22 || PlayerPrefs.GetInt("Level_num") == 25 || PlayerPrefs.GetInt("Level_num") == 28)
        {
            Player[1].SetActive(true);
        }
        if (PlayerPrefs.GetInt("Level_num") == 2 || PlayerPrefs.GetInt("Level_num") == 5 || PlayerPrefs.GetInt("Level_num") == 8 || PlayerPrefs.GetInt("Level_num") == 11 || PlayerPrefs.GetInt("Level_num") == 14 || PlayerPrefs.GetInt("Level_num") == 17 || PlayerPrefs.GetInt("Level_num") == 20 || PlayerPrefs.GetInt("Level_num") == 23 || PlayerPrefs.GetInt("Level_num") == 26 || PlayerPrefs.GetInt("Level_num") == 29)
        {
            Player[2].SetActive(true);
        }


        // Each branch sets the countdown and shows the level's pick object. Every level with
        // remainder 1 also shows Victums and Instruction_Panel_2 and starts Instruction2. For
        // example, Level_num 7 gives time 130, Pick_level_8 and the Victums setup.
        if (PlayerPrefs.GetInt("Level_num") == 0)
        {
            time = 150;
            Location = 0;
            Pick_level_1.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 1)
        {
            time = 60;
            Location = 1;
            Pick_level_2.SetActive(true);
            Victums.SetActive(true);
            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);
            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 2)
        {
            time = 130;
            Location = 2;
            Pick_level_3.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 3)
        {
            time = 130;
            Location = 3;

            Pick_level_4.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("Level_num") == 4)
        {
            time = 130;
            Location = 4;

            Pick_level_5.SetActive(true);
            Victums.SetActive(true);
            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);
            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 5)
        {
            time = 130;
            Location = 5;

            Pick_level_6.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 6)
        {
            time = 130;
            Location = 6;


            Pick_level_7.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 7)
        {
            time = 130;
            Location = 7;

            Pick_level_8.SetActive(true);
            Victums.SetActive(true);
            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);
            StartCoroutine(Instruction2());


        }
        else if (PlayerPrefs.GetInt("Level_num") == 8)
        {
            time = 130;
            Location = 8;

            Pick_level_9.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 9)
        {
            time = 130;
            Location = 9;


            Pick_level_10.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 10)
        {
            time = 120;
            Location = 10;

            Pick_level_11.SetActive(true);
            Victums.SetActive(true);
            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);
            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 11)
        {
            time = 120;
            Location = 11;


            Pick_level_12.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 12)
        {
            time = 100;
            Location = 12;

            Pick_level_13.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 13)
        {
            time = 100;
            Location = 13;

            Pick_level_14.SetActive(true);
            Victums.SetActive(true);
            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);
            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 14)
        {
            time = 100;
            Location = 14;

            Pick_level_15.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 15)
        {
            time = 100;
            Location = 15;

            Pick_level_16.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 16)
        {
            time = 100;
            Location = 16;


            Pick_level_17.SetActive(true);
            Victums.SetActive(true);
            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);
            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 17)
        {
            time = 100;

            Location = 17;
            Pick_level_18.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 18)
        {
            time = 100;

            Location = 18;
            Pick_level_19.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 19)
        {
            time = 100;
            Location = 19;

            Pick_level_20.SetActive(true);
            Victums.SetActive(true);
            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);
            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 20)
        {
            time = 100;
            Location = 20;

            Pick_level_21.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 21)
        {
            time = 100;
            Location = 21;

            Pick_level_22.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 22)
        {
            time = 100;
            Location = 22;

            Pick_level_23.SetActive(true);
            Victums.SetActive(true);
            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);
            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 23)
        {
            time = 100;
            Location = 23;

            Pick_level_24.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 24)
        {
            time = 100;
            Location = 24;

            Pick_level_25.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 25)
        {
            time = 100;
            Location = 25;

            Pick_level_26.SetActive(true);
            Victums.SetActive(true);
            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);
            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 26)
        {
            time = 100;
            Location = 26;

            Pick_level_27.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 27)
        {
            time = 100;
            Location = 27;

            Pick_level_28.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("Level_num") == 28)
        {
            time = 100;
            Location = 28;

            Pick_level_29.SetActive(true);
            Victums.SetActive(true);
            Time.timeScale = 0.00001f;
            Instruction_Panel_2.SetActive(true);
            PlayPanel.SetActive(false);
            StartCoroutine(Instruction2());
        }
        else if (PlayerPrefs.GetInt("Level_num") == 29)
        {
            time = 100;
            Location = 29;

            Pick_level_30.SetActive(true);
        }



        // Started by name and never stopped, so the countdown runs for the whole life of this
        // object.
        StartCoroutine("TimeLeft");

    }

    void Awake()
    {

    }

    /// <summary>
    /// Closes the Victums intro panel after five seconds and brings back the play panel.
    /// </summary>
    IEnumerator Instruction2()
    {
        // WaitForSeconds counts scaled time, so the scale is set back to 1 first; under the
        // near-zero scale that callers leave, the five-second wait would practically never end.
        Time.timeScale = 1f;
        yield return new WaitForSeconds(5f);
        PlayPanel.SetActive(true);
        Instruction_Panel_2.SetActive(false);
    }

    /// <summary>
    /// Runs the pickup for the current mission kind. The branches below are chosen by Level_num
    /// modulo 3 and mirror the ones in Start.
    /// </summary>
    void OnTriggerStay(Collider Other)
    {

        if (Other.gameObject.CompareTag("PickPassenger"))
        {
            // The check comes before the increment, so the pickup runs on the 102nd stay step
            // (when the counter is at 101). The counter is never reset, so any later PickPassenger
            // trigger in the same scene acts on its first stay step.
            if (pickupSteps > 100)
            {
                // Holds the player in place during the pickup. Rotation stays free. Instruction1,
                // Instruction3 or PassengersSitOrNot later clear the constraints.
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;

                // Destroying the pick trigger ends the stay callbacks, so the pickup does not
                // repeat for this zone.
                Destroy(Other.gameObject);
                // Fire levels: shows Fire and the drop point, then pauses almost completely behind
                // Instruction_Panel_1 until Instruction1 resumes play.
                if (PlayerPrefs.GetInt("Level_num") == 0 || PlayerPrefs.GetInt("Level_num") == 3 || PlayerPrefs.GetInt("Level_num") == 6 || PlayerPrefs.GetInt("Level_num") == 9 || PlayerPrefs.GetInt("Level_num") == 12 || PlayerPrefs.GetInt("Level_num") == 15 || PlayerPrefs.GetInt("Level_num") == 18 || PlayerPrefs.GetInt("Level_num") == 21 || PlayerPrefs.GetInt("Level_num") == 24 || PlayerPrefs.GetInt("Level_num") == 27)
                {
                    Fire.SetActive(true);
                    Drop_Point_20.SetActive(true);
                    Time.timeScale = 0.00001f;
                    PlayPanel.SetActive(false);
                    Instruction_Panel_1.SetActive(true);
                    StartCoroutine(Instruction1());
                }
                if (PlayerPrefs.GetInt("Level_num") == 1 || PlayerPrefs.GetInt("Level_num") == 4 || PlayerPrefs.GetInt("Level_num") == 7 || PlayerPrefs.GetInt("Level_num") == 10 || PlayerPrefs.GetInt("Level_num") == 13 || PlayerPrefs.GetInt("Level_num") == 16 || PlayerPrefs.GetInt("Level_num") == 19 || PlayerPrefs.GetInt("Level_num") == 22 || PlayerPrefs.GetInt("Level_num") == 25 || PlayerPrefs.GetInt("Level_num") == 28)
                {
                    // Victums levels pick one of three drop points. Levels 7, 13 and 25 use
                    // Drop_Point_1; levels 4, 16 and 19 use Drop_Point_2; levels 1, 10, 22 and 28
                    // use Drop_Point_12. Together these cover all ten levels with remainder 1,
                    // each exactly once.
                    if (PlayerPrefs.GetInt("Level_num") == 7 || PlayerPrefs.GetInt("Level_num") == 13 || PlayerPrefs.GetInt("Level_num") == 25)
                    {
                        Ambulance_Staff.SetActive(true);
                        Drop_Point_1.SetActive(true);
                    }
                    if (PlayerPrefs.GetInt("Level_num") == 4 || PlayerPrefs.GetInt("Level_num") == 16 || PlayerPrefs.GetInt("Level_num") == 19)
                    {
                        Ambulance_Staff.SetActive(true);
                        Drop_Point_2.SetActive(true);
                    }

                    
                    if (PlayerPrefs.GetInt("Level_num") == 1 || PlayerPrefs.GetInt("Level_num") == 10 || PlayerPrefs.GetInt("Level_num") == 22 || PlayerPrefs.GetInt("Level_num") == 28)
                    {
                        Ambulance_Staff.SetActive(true);
                        Drop_Point_12.SetActive(true);
                    }
                    // This branch does not pause time; after five seconds the coroutine hides the
                    // staff and victims and lets the player move again.
                    StartCoroutine(PassengersSitOrNot());
                }
                // Roits levels: shows the rioters and Drop_Point_20, then pauses behind
                // Instruction_Panel_3 until Instruction3 resumes play.
                if (PlayerPrefs.GetInt("Level_num") == 2 || PlayerPrefs.GetInt("Level_num") == 5 || PlayerPrefs.GetInt("Level_num") == 8 || PlayerPrefs.GetInt("Level_num") == 11 || PlayerPrefs.GetInt("Level_num") == 14 || PlayerPrefs.GetInt("Level_num") == 17 || PlayerPrefs.GetInt("Level_num") == 20 || PlayerPrefs.GetInt("Level_num") == 23 || PlayerPrefs.GetInt("Level_num") == 26 || PlayerPrefs.GetInt("Level_num") == 29)
                {
                    Drop_Point_20.SetActive(true);
                    Roits.SetActive(true);
                    Time.timeScale = 0.00001f;
                    PlayPanel.SetActive(false);
                    Instruction_Panel_3.SetActive(true);
                    StartCoroutine(Instruction3());
                }
            }
            // Counts only while inside a PickPassenger trigger; other triggers leave the counter
            // unchanged.
            pickupSteps = pickupSteps + 1;
        }
    }


    /// <summary>
    /// Resets the time scale before waiting, for the same scaled-time reason as Instruction2. After
    /// three seconds it frees the Rigidbody that the pickup froze and closes the Roits panel.
    /// </summary>
    IEnumerator Instruction3()
    {
        Time.timeScale = 1f;
        yield return new WaitForSeconds(3);
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        PlayPanel.SetActive(true);
        Instruction_Panel_3.SetActive(false);
    }

    /// <summary>
    /// Works like Instruction3 for fire levels: after three seconds it frees the player and closes
    /// Instruction_Panel_1.
    /// </summary>
    IEnumerator Instruction1()
    {
        Time.timeScale = 1f;
        yield return new WaitForSeconds(3);
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        PlayPanel.SetActive(true);
        Instruction_Panel_1.SetActive(false);
    }

    /// <summary>
    /// Finishes a mission at a DropPassenger trigger. The Rigidbody is frozen on arrival for every
    /// mission kind, and the kind is again chosen by Level_num modulo 3.
    /// </summary>
    void OnTriggerEnter(Collider Other)
    {

        if (Other.gameObject.CompareTag("DropPassenger"))
        {
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
            if (PlayerPrefs.GetInt("Level_num") == 0 || PlayerPrefs.GetInt("Level_num") == 3 || PlayerPrefs.GetInt("Level_num") == 6 || PlayerPrefs.GetInt("Level_num") == 9 || PlayerPrefs.GetInt("Level_num") == 12 || PlayerPrefs.GetInt("Level_num") == 15 || PlayerPrefs.GetInt("Level_num") == 18 || PlayerPrefs.GetInt("Level_num") == 21 || PlayerPrefs.GetInt("Level_num") == 24 || PlayerPrefs.GetInt("Level_num") == 27)
            {
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
                // Uses the first object tagged WaterCanon and enables its CanonRotate. FireOff
                // disables it again when the level completes.
                GameObject.FindGameObjectWithTag("WaterCanon").GetComponent<CanonRotate>().enabled = true;
                WaterFall.SetActive(true);
                // The fire level completes about twelve seconds after the drop: ten in WaterThrow
                // and two more in FireOff, both measured in scaled time at scale 1.
                StartCoroutine(WaterThrow());
            }
            if (PlayerPrefs.GetInt("Level_num") == 1 || PlayerPrefs.GetInt("Level_num") == 4 || PlayerPrefs.GetInt("Level_num") == 7 || PlayerPrefs.GetInt("Level_num") == 10 || PlayerPrefs.GetInt("Level_num") == 13 || PlayerPrefs.GetInt("Level_num") == 16 || PlayerPrefs.GetInt("Level_num") == 19 || PlayerPrefs.GetInt("Level_num") == 22 || PlayerPrefs.GetInt("Level_num") == 25 || PlayerPrefs.GetInt("Level_num") == 28)
            {
                // Victums levels complete at once on reaching the drop point, because the victims
                // were already handled at pickup.
                if (IsLevelUnlockCall == false)
                {
                    UnlockLevels();
                    print("Harlan Level Completed");
                    PlayPanel.SetActive(false);
                    LevelCompletePanel.SetActive(true);
                    NextLevel = true;
                    adsManager.Instance.showAdOnLevelComplete();
                    adsManager.Instance.removeSmallAdTopLeft();
                    adsManager.Instance.showLargeAdBottomRight();
                    print("Harlan Level Completed Panel Showed");
                    IsLevelUnlockCall = true;
                }

                // Runs even when the guard skipped the block, so each later drop trigger pauses
                // the game again.
                Time.timeScale = 0.00001f;
            }
            if (PlayerPrefs.GetInt("Level_num") == 2 || PlayerPrefs.GetInt("Level_num") == 5 || PlayerPrefs.GetInt("Level_num") == 8 || PlayerPrefs.GetInt("Level_num") == 11 || PlayerPrefs.GetInt("Level_num") == 14 || PlayerPrefs.GetInt("Level_num") == 17 || PlayerPrefs.GetInt("Level_num") == 20 || PlayerPrefs.GetInt("Level_num") == 23 || PlayerPrefs.GetInt("Level_num") == 26 || PlayerPrefs.GetInt("Level_num") == 29)
            {
                // Roits levels hide the rioters and show Good_job_Panel; RoitsArrest replaces that
                // panel with the complete panel after five seconds.
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
                Roits.SetActive(false);
                Good_job_Panel.SetActive(true);

                StartCoroutine(RoitsArrest());
            }
        }
    }

    /// <summary>
    /// Lets the water effect play for ten seconds, then removes Fire and WaterFall before handing
    /// off to FireOff.
    /// </summary>
    IEnumerator WaterThrow()
    {
        yield return new WaitForSeconds(10f);
        print("Waer Throw Courtine");
        Fire.SetActive(false);
        WaterFall.SetActive(false);
        StartCoroutine(FireOff());
    }

    /// <summary>
    /// Completes a fire level after a further two-second wait; the IsLevelUnlockCall guard keeps a
    /// second drop from repeating the unlock and ad calls.
    /// </summary>
    IEnumerator FireOff()
    {
        yield return new WaitForSeconds(2);
        print("Fire Off Couroutine ");
        if (IsLevelUnlockCall == false)
        {
            UnlockLevels();
            print("Levels Unlock Function callled");
            print("Harlan Level Completed");
            PlayPanel.SetActive(false);
            GameObject.FindGameObjectWithTag("WaterCanon").GetComponent<CanonRotate>().enabled = false;
            LevelCompletePanel.SetActive(true);
            NextLevel = true;
            adsManager.Instance.showAdOnLevelComplete();
            adsManager.Instance.removeSmallAdTopLeft();
            adsManager.Instance.showLargeAdBottomRight();
            print("Harlan Level Completed Panel Showed");
            IsLevelUnlockCall = true;

        }
        // Nearly freezes time afterwards, which also stalls TimeLeft, because its one-second wait
        // is measured in scaled time.
        Time.timeScale = 0.0001f;

    }

    /// <summary>
    /// Ends the Victums pickup after five seconds by hiding Ambulance_Staff and Victums and
    /// clearing every Rigidbody constraint.
    /// </summary>
    IEnumerator PassengersSitOrNot()
    {
        yield return new WaitForSeconds(5);
        Ambulance_Staff.SetActive(false);
        Victums.SetActive(false);
        Debug.Log("sit");
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }

    /// <summary>
    /// Completes a Roits level five seconds after the drop, with the same once-only guard as
    /// FireOff.
    /// </summary>
    IEnumerator RoitsArrest()
    {
        yield return new WaitForSeconds(5);
        if (IsLevelUnlockCall == false)
        {
            UnlockLevels();
            print("Harlan Level Completed");
            PlayPanel.SetActive(false);
            Good_job_Panel.SetActive(false);
            LevelCompletePanel.SetActive(true);
            NextLevel = true;
            adsManager.Instance.showAdOnLevelComplete();
            adsManager.Instance.removeSmallAdTopLeft();
            adsManager.Instance.showLargeAdBottomRight();
            print("Harlan Level Completed Panel Showed");
            IsLevelUnlockCall = true;
        }

        Time.timeScale = 0.0001f;
    }

    /// <summary>
    /// Any collision with an object tagged Water fails the level at once, whatever the mission
    /// kind; audio is paused until BackToMenu clears it.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.CompareTag("Water"))
        {
            PlayPanel.SetActive(false);
            AudioListener.pause = true;
            LevelFailPanel.SetActive(true);
            adsManager.Instance.showAdOnLevelFailed();
            adsManager.Instance.removeSmallAdTopLeft();
            adsManager.Instance.showLargeAdBottomRight();
            Time.timeScale = 0.00001f;
        }
        print("Damage getting");
    }

    /// <summary>
    /// Button of the complete and fail panels: clears the pause that a fail sets and goes back to
    /// the menu.
    /// </summary>
    public void BackToMenu()
    {
        AudioListener.pause = false;
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Lowers time by one each scaled second and shows it. While timeScale is near zero, the wait
    /// barely advances, so the countdown effectively halts during paused panels.
    /// </summary>
    IEnumerator TimeLeft()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            time = time - 1;
            TimeText.text = time.ToString();
            // Fails only on an exact match with zero, checked after each decrement. For example, a
            // start value of 60 reaches zero after sixty scaled seconds.
            if (time == 0)
            {
                // A scale of exactly zero stops later WaitForSeconds calls from finishing, so the
                // loop stalls here and the fail panel is shown only once.
                Time.timeScale = 0f;
                PlayPanel.SetActive(false);
                AudioListener.pause = true;
                LevelFailPanel.SetActive(true);
                adsManager.Instance.showAdOnLevelFailed();
                adsManager.Instance.removeSmallAdTopLeft();
                adsManager.Instance.showLargeAdBottomRight();
            }
        }
    }
    /// <summary>
    /// Raises the saved unlock count only when the level just finished is the newest unlocked one.
    /// levelNum is 1-based and defaults to 1, while Level_num is 0-based. For example, finishing
    /// Level_num 4 with levelNum 5 stores 6, but finishing Level_num 2 with levelNum 5 leaves it
    /// unchanged.
    /// </summary>
    void UnlockLevels()
    {
        Debug.Log("aflahfa");
        int level = PlayerPrefs.GetInt("levelNum", 1);
        // Caps the stored count: once levelNum reaches 31 it is never increased again.
        if (level < 31)
        {
            if (PlayerPrefs.GetInt("Level_num") + 1 == level)
            {
                level++;
                PlayerPrefs.SetInt("levelNum", level);
            }
        }
    }
}
