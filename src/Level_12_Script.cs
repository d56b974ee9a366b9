/*
 * Walks the player through carrying three plants from pick spots to drop spots in order. Entering
 * a trigger tagged "Pick", "Pick2" or "Pick3" (or "Drop", "Drop2", "Drop3") shows the matching
 * button and stores which spot it is in Pick_Counter or Drop_Counter. Pick_OnClick swaps the
 * player to CharacterAnimation1 and opens the matching drop trigger. Drop_OnClick places the plant
 * and hides the player behind a Gardner_Droping object for 3.5 s before that step's wrap-up runs.
 * Each wrap-up restores CharacterAnimation, shows a Red_Tick and enables the next pick collider;
 * the third ends the level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level_12_Script : MonoBehaviour {
    public GameObject Plant_pick;
    public GameObject Plant_Show;
    public GameObject Plant_Drop;
    public GameObject Player;
    public GameObject Gardner_Droping;

    public GameObject Drop_BTN;
    public GameObject Pick_BTN;
    public GameObject JoyStick;

    public GameObject Pause_BTN;

    public GameObject finalcam;
    public GameObject Drop_Trig1;
    public GameObject Drop_Trig2;
    public GameObject Drop_Trig3;

    public GameObject Pick_Trig1;
    public GameObject Pick_Trig2;
    public GameObject Pick_Trig3;

    public GameObject Red_Tick1;
    public GameObject Red_Tick2;
    public GameObject Red_Tick3;

    public GameObject Plant_Drop2;
    public GameObject Plant_Drop3;

    public GameObject Gardner_Droping2;
    public GameObject Gardner_Droping3;


    /// <summary>
    /// Both counters hold the last trigger entered and are not cleared on exit; they stay 0 until a
    /// matching trigger is entered, and with Drop_Counter 0, Drop_OnClick changes nothing.
    /// </summary>
    int Pick_Counter;
    int Drop_Counter;


    // Use this for initialization
    void Start () {
        // CharacterAnimation runs while empty-handed and CharacterAnimation1 while carrying;
        // Pick_OnClick and the wait_Off methods switch between them, always setting both so
        // exactly one is enabled.
        GetComponent<CharacterAnimation1>().enabled = false;
        GetComponent<CharacterAnimation>().enabled = true;

        Plant_pick.gameObject.SetActive(true);
        Plant_Show.gameObject.SetActive(false);
        Plant_Drop.SetActive(false);


        Plant_Drop2.SetActive(false);
        Plant_Drop3.SetActive(false);


        Gardner_Droping.SetActive(false);
        Gardner_Droping2.SetActive(false);
        Gardner_Droping3.SetActive(false);

        Drop_BTN.SetActive(false);

        // Only Pick_Trig1 starts usable; each wait_Off method enables the next pick collider,
        // which fixes the order 1, 2, 3.
        Pick_Trig2.GetComponent<BoxCollider>().enabled = false;
        Pick_Trig3.GetComponent<BoxCollider>().enabled = false;

        finalcam.SetActive(false);

    }

    // Update is called once per frame
    void Update () {
		
	}


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Pick")
        {
            Pick_BTN.SetActive(true);
            Pick_Counter = 1;
        }else if(col.gameObject.tag == "Pick2")
        {
            Pick_BTN.SetActive(true);
            Pick_Counter = 2;
        }else if(col.gameObject.tag == "Pick3")
        {
            Pick_BTN.SetActive(true);
            Pick_Counter = 3;
        }

        if (col.gameObject.tag == "Drop")
        {
            Drop_BTN.SetActive(true);
            Drop_Counter = 1;
        }else if(col.gameObject.tag == "Drop2")
        {
            Drop_BTN.SetActive(true);
            Drop_Counter = 2;
        }else if(col.gameObject.tag == "Drop3")
        {
            Drop_BTN.SetActive(true);
            Drop_Counter = 3;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Pick")
        {
            Pick_BTN.SetActive(false);

        } else if (col.gameObject.tag == "Pick2") {
            Pick_BTN.SetActive(false);

        } else if(col.gameObject.tag == "Pick3")
        {
            Pick_BTN.SetActive(false);

        }

        if (col.gameObject.tag == "Drop")
        {
            Drop_BTN.SetActive(false);
        }else if(col.gameObject.tag == "Drop2")
        {
            Drop_BTN.SetActive(false);

        }else if(col.gameObject.tag == "Drop3")
        {
            Drop_BTN.SetActive(false);

        }



    }

    public void Drop_OnClick()
    {
        // The three ifs are independent, but at most one can match a given Drop_Counter; each
        // branch hides Player and the controls for the 3.5 s the gardener object is shown.
        if(Drop_Counter == 1)
        {

            Plant_Drop.SetActive(true);
            Plant_Show.gameObject.SetActive(false);
            Gardner_Droping.SetActive(true);
            Player.SetActive(false);
            Drop_BTN.SetActive(false);
            JoyStick.gameObject.SetActive(false);
            Pause_BTN.gameObject.SetActive(false);
            // Drop_Trig2's collider is enabled here, but Drop_Trig2 itself is activated only by
            // the second pick, so a drop spot is usable only once both its object is active and
            // its collider is on.
            Drop_Trig2.GetComponent<BoxCollider>().enabled = true;

            Invoke("Wait", 3.5f);
        }

        if(Drop_Counter == 2)
        {
            Plant_Drop2.SetActive(true);
            Plant_Show.gameObject.SetActive(false);
            Gardner_Droping2.SetActive(true);
            Player.SetActive(false);
            Drop_BTN.SetActive(false);
            JoyStick.gameObject.SetActive(false);
            Pause_BTN.gameObject.SetActive(false);
            Invoke("Wait_Two", 3.5f);
            Drop_Trig3.GetComponent<BoxCollider>().enabled = true;

        }

        if(Drop_Counter == 3)
        {
            Plant_Drop3.SetActive(true);
            Plant_Show.gameObject.SetActive(false);
            Gardner_Droping3.SetActive(true);
            Player.SetActive(false);
            Drop_BTN.SetActive(false);
            JoyStick.gameObject.SetActive(false);
            Pause_BTN.gameObject.SetActive(false);
            // The third drop enables no further trigger; Wait_Three leads to the level end.
            Invoke("Wait_Three", 3.5f);

        }


    }

    public void Pick_OnClick()
    {
        // Plant_pick and Plant_Show are single objects shared by all three trips and are toggled
        // on every pick.
        Plant_pick.gameObject.SetActive(false);
        Plant_Show.gameObject.SetActive(true);
        GetComponent<CharacterAnimation1>().enabled = true;
        GetComponent<CharacterAnimation>().enabled = false;
        Pick_BTN.SetActive(false);

        // Activating one drop trigger deactivates the later ones, so only the matching spot is
        // usable; e.g. Pick_Counter 2 activates Drop_Trig2 and deactivates Drop_Trig3. Each branch
        // needs a level12Parking in the scene for its Partical field.
        if (Pick_Counter == 1)
        {
            Drop_Trig1.gameObject.SetActive(true);
            Drop_Trig2.gameObject.SetActive(false);
            Drop_Trig3.gameObject.SetActive(false);
            FindObjectOfType<level12Parking>().Partical.gameObject.SetActive(false);
        }else if(Pick_Counter == 2)
        {
            Drop_Trig2.gameObject.SetActive(true);
            Drop_Trig3.gameObject.SetActive(false);
            FindObjectOfType<level12Parking>().Partical.gameObject.SetActive(false);
        }else if(Pick_Counter == 3)
        {
            Drop_Trig3.gameObject.SetActive(true);
            FindObjectOfType<level12Parking>().Partical.gameObject.SetActive(false);
        }

    }


    /// <summary>
    /// Runs 3.5 s after the first drop; Player is shown again before wait_Off hands back the
    /// joystick.
    /// </summary>
    void Wait()
    {
        Gardner_Droping.SetActive(false);
        Player.SetActive(true);
        wait_Off();
    }

    void Wait_Two()
    {
        Gardner_Droping2.SetActive(false);
        Player.SetActive(true);
        wait_Off_2();
    }

    void Wait_Three()
    {
        Gardner_Droping3.SetActive(false);
        Player.SetActive(true);
        wait_Off_3();
    }

    /// <summary>
    /// Closes trip 1: the Pick_Trig1 and Drop_Trig1 colliders go off, so those spots raise no more
    /// trigger events, and Pick_Trig2's collider goes on for trip 2.
    /// </summary>
    void wait_Off()
    {
        GetComponent<CharacterAnimation1>().enabled = false;
        GetComponent<CharacterAnimation>().enabled = true;
        Drop_Trig1.GetComponent<BoxCollider>().enabled = false;
        Red_Tick1.gameObject.SetActive(true);
        Pick_Trig1.GetComponent<BoxCollider>().enabled = false;
        Pick_Trig2.GetComponent<BoxCollider>().enabled = true;
        JoyStick.gameObject.SetActive(true);
        Pause_BTN.gameObject.SetActive(true);
        Drop_Trig1.GetComponent<bl_MiniMapItem>().DestroyItem(true);
    }

    void wait_Off_2()
    {
        GetComponent<CharacterAnimation1>().enabled = false;
        GetComponent<CharacterAnimation>().enabled = true;
        Drop_Trig2.GetComponent<BoxCollider>().enabled = false;
        Red_Tick2.gameObject.SetActive(true);
        Pick_Trig2.GetComponent<BoxCollider>().enabled = false;
        Pick_Trig3.GetComponent<BoxCollider>().enabled = true;
        JoyStick.gameObject.SetActive(true);
        Pause_BTN.gameObject.SetActive(true);
        Drop_Trig2.GetComponent<bl_MiniMapItem>().DestroyItem(true);
    }

    /// <summary>
    /// Closes the last trip; finalcam is shown and Cleared_Level follows 3 s later, which is 6.5 s
    /// after the third drop press.
    /// </summary>
    void wait_Off_3()
    {
        GetComponent<CharacterAnimation1>().enabled = false;
        GetComponent<CharacterAnimation>().enabled = true;
        Drop_Trig3.GetComponent<BoxCollider>().enabled = false;
        Red_Tick3.gameObject.SetActive(true);
        Pick_Trig3.GetComponent<BoxCollider>().enabled = false;
        JoyStick.gameObject.SetActive(true);
        Pause_BTN.gameObject.SetActive(true);
        Drop_Trig3.GetComponent<bl_MiniMapItem>().DestroyItem(true);
        finalcam.SetActive(true);
       
        Invoke("clear", 3f);

    }

    /// <summary>
    /// Needs a Game_Play in the scene when the timer fires.
    /// </summary>
    void clear()
    {
        FindObjectOfType<Game_Play>().Cleared_Level();
    }
}
