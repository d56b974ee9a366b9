/*
 * Drives a four-round plant-and-drop sequence. Entering a tagged trigger records which round's
 * pick or drop point the player stands in and shows the matching button. Pick_OnClick arms that
 * round's drop trigger and swaps the plant visuals and animation components. Drop_OnClick plays
 * the planting scene and queues timed callbacks by method name: they return control to the player
 * after 5 s, move the live pick collider to the next round after 6 s, and hide a flower after 15
 * s. Pick_Count and Drop_Count carry state from the trigger handlers to the button handlers;
 * neither is reset, so a button acts on the last point entered.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Level_3_Script : MonoBehaviour
{
    public GameObject Cam;
    public GameObject PickButton,Drop_Button;
    public GameObject Plant_Show,Plant_Hide,Drop_Plant;
    public GameObject DropCamera,Working_MEn,Player;
    public GameObject Drop_Trig;
    public GameObject Pick_Tri;
    public GameObject Final_Cam;
    public GameObject Working_M2,Working_M3,Working_M4;
    public GameObject Flower_2, Flower_3, Flower_4;
    public GameObject Trig2,Trig3,Trig4,Pick_Tri2,Pick_Tri3,Pick_Tri4;
    /// <summary>
    /// Set to 1–4 by OnTriggerEnter from the Plant tags and read by Pick_OnClick; while it is still
    /// 0, Pick_OnClick changes nothing.
    /// </summary>
    private int Pick_Count;
    /// <summary>
    /// Set to 1–4 by the Drop tags; at 0, Drop_OnClick queues nothing but still runs its closing
    /// lines that hide the carried plant, the player and the drop button.
    /// </summary>
    private int Drop_Count;
    

    void Start()
    {
        // Invoke delays run on scaled time, so resetting the scale to 1 keeps the timed callbacks
        // below from stalling if time was left paused.
        Time.timeScale = 1;
        Plant_Show.SetActive(true);
        Plant_Hide.SetActive(false);
        DropCamera.SetActive(false);
        Working_MEn.SetActive(false);
        Working_M2.SetActive(false);
        Working_M3.SetActive(false);
        Working_M4.SetActive(false);
        Flower_2.SetActive(false);
        Flower_3.SetActive(false);
        Flower_4.SetActive(false);
        Drop_Plant.SetActive(false);
        Final_Cam.SetActive(false);
        // These two components are toggled as a pair throughout: CharacterAnimation1 is enabled
        // only while a plant is carried, from a pick until the 5 s Wait_Over.
        GetComponent<CharacterAnimation1>().enabled = false;
        GetComponent<CharacterAnimation>().enabled = true;
        // Only the first pick trigger starts with a live collider; Des_Col4, Des_Col and Des_Col2
        // enable Pick_Tri2, Pick_Tri3 and Pick_Tri4 in turn as each drop finishes, so the rounds
        // play in order.
        Pick_Tri2.GetComponent<BoxCollider>().enabled = false;
        Pick_Tri3.GetComponent<BoxCollider>().enabled = false;
        Pick_Tri4.GetComponent<BoxCollider>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Plant")
        {
            PickButton.SetActive(true);
            Pick_Count = 1;
        }
        // This chain is separate from the Plant check above, and each tag matches one branch, so
        // the shared PickButton is shown and only Pick_Count tells which round is being picked.
        if (col.gameObject.tag == "Plant2")
        {
            PickButton.SetActive(true);
            Pick_Count = 2;
        }
        else if (col.gameObject.tag == "Plant3")
        {
            PickButton.SetActive(true);
            Pick_Count = 3;
        }
        else if (col.gameObject.tag == "Plant4")
        {
            PickButton.SetActive(true);
            Pick_Count = 4;
        }
        if (col.gameObject.tag == "Drop")
        {
            Drop_Button.SetActive(true);
            Drop_Count = 1;
        }
        if (col.gameObject.tag == "Drop2")
        {
            Drop_Button.SetActive(true);
            Drop_Count = 2;
        }
        if (col.gameObject.tag == "Drop3")
        {
            Drop_Button.SetActive(true);
            Drop_Count = 3;
        }
        if (col.gameObject.tag == "Drop4")
        {
            Drop_Button.SetActive(true);
            Drop_Count = 4;
        }
    }

    public void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Plant")
        {
            PickButton.SetActive(false);
        }
        if (col.gameObject.tag == "Plant2")
            {
                PickButton.SetActive(false);
            }
            else if (col.gameObject.tag == "Plant3")
            {
                PickButton.SetActive(false);
            }
            else if (col.gameObject.tag == "Plant4")
            {
                PickButton.SetActive(false);
            }

        // Leaving any drop point hides the button and also turns Cam off.
        if (col.gameObject.tag == "Drop")
        {
            Drop_Button.SetActive(false);
            Cam.SetActive(false);
        }
        if (col.gameObject.tag == "Drop2")
        {
            Drop_Button.SetActive(false);
            Cam.SetActive(false);
        }
        if (col.gameObject.tag == "Drop3")
        {
            Drop_Button.SetActive(false);
            Cam.SetActive(false);
        }
        if (col.gameObject.tag == "Drop4")
        {
            Drop_Button.SetActive(false);
            Cam.SetActive(false);
        }
    }

    public void Pick_OnClick()
    {
        if (Pick_Count == 1)
        {
            // Arms the round-1 drop point; rounds 2–4 arm Trig2, Trig3 and Trig4 instead, so only
            // the matching drop point can then set Drop_Count.
            Drop_Trig.SetActive(true);
            PickButton.SetActive(false);
            Plant_Show.SetActive(false);
            Plant_Hide.SetActive(true);
            GetComponent<CharacterAnimation1>().enabled = true;
            GetComponent<CharacterAnimation>().enabled = false;
        }
        if (Pick_Count == 2)
            {
                Trig2.SetActive(true);
                PickButton.SetActive(false);
                Plant_Show.SetActive(false);
                Plant_Hide.SetActive(true);
                GetComponent<CharacterAnimation1>().enabled = true;
                GetComponent<CharacterAnimation>().enabled = false;
            }
            if (Pick_Count == 3)
            {
                Trig3.SetActive(true);
                PickButton.SetActive(false);
                Plant_Show.SetActive(false);
                Plant_Hide.SetActive(true);
                GetComponent<CharacterAnimation1>().enabled = true;
                GetComponent<CharacterAnimation>().enabled = false;
            }
            if (Pick_Count == 4)
            {
                Trig4.SetActive(true);
                PickButton.SetActive(false);
                Plant_Show.SetActive(false);
                Plant_Hide.SetActive(true);
                GetComponent<CharacterAnimation1>().enabled = true;
                GetComponent<CharacterAnimation>().enabled = false;
            }
    }

    public void Drop_OnClick() 
    {
        if (Drop_Count.Equals(1))
        {
            // Invoke looks methods up by string, so the compiler does not check these names.
            // Example for round 1 dropped at t=0: Wait_Over at 5 s restores the player, Des_Col4
            // at 6 s opens Pick_Tri2, and Switch_Trig_1 at 15 s deactivates Flower_2.
            Invoke("Wait_Over", 5f);
            Invoke("Switch_Trig_1", 15);
            Invoke("Des_Col4", 6);
            Drop_Plant.SetActive(true);
            Working_MEn.SetActive(true);
            DropCamera.SetActive(true);

        }

        if (Drop_Count.Equals(2))
        {
            Invoke("Switch_Trig_2", 15);
            Invoke("Wait_Over", 5f);
            Invoke("Des_Col", 6);
            Flower_2.SetActive(true);
            Working_M2.SetActive(true);
            DropCamera.SetActive(true);
        }

        if (Drop_Count.Equals(3))
        {
            
            Invoke("Switch_Trig_3", 15);
            Invoke("Wait_Over", 5f);
            Invoke("Des_Col2", 6);
            Flower_3.SetActive(true);
            Working_M3.SetActive(true);
            DropCamera.SetActive(true);
        }

        // Round 4 queues no flower-hiding callback; its Des_Col3 ends the level instead.
        if (Drop_Count.Equals(4))
        {
            
            Invoke("Wait_Over", 5f);
            Invoke("Des_Col3", 6);
            Flower_4.SetActive(true);
            Working_M4.SetActive(true);
            DropCamera.SetActive(true);
        }

        // Runs for every Drop_Count and hides the player during the 5 s scene until Wait_Over
        // reactivates it.
        Plant_Hide.SetActive(false);
        Player.SetActive(false);
        Drop_Button.SetActive(false);
    }

    void Wait_Over()
    {
        // Deactivates all four worker groups whichever round was dropped; Drop_OnClick shows only
        // one of them.
        Player.SetActive(true);
        Working_MEn.SetActive(false);
        Working_M2.SetActive(false);
        Working_M3.SetActive(false);
        Working_M4.SetActive(false);
        GetComponent<CharacterAnimation1>().enabled = false;
        GetComponent<CharacterAnimation>().enabled = true;
    }

    void Switch_Trig_1()
    {
        Flower_2.SetActive(false);
    }

    void Switch_Trig_2()
    {
        Flower_3.SetActive(false);
    }

    void Switch_Trig_3()
    {
        Flower_4.SetActive(false);
    }

    void Des_Col()
    {
        // Finishes round 2: closes Trig2's collider and moves the live pick collider from
        // Pick_Tri2 to Pick_Tri3, hiding Drop_Button again.
        Trig2.GetComponent<BoxCollider>().enabled = false;
        Pick_Tri3.GetComponent<BoxCollider>().enabled = true;
        Pick_Tri3.SetActive(true);
        Drop_Button.SetActive(false);
        Pick_Tri2.GetComponent<BoxCollider>().enabled = false;
    }

    void Des_Col2()
    {
        Trig3.GetComponent<BoxCollider>().enabled = false;
        Drop_Button.SetActive(false);
        Pick_Tri4.GetComponent<BoxCollider>().enabled = true;
        Pick_Tri4.SetActive(true);
        Pick_Tri3.GetComponent<BoxCollider>().enabled = false;
    }

    void Des_Col3()
    {
        // Finishes round 4: Pick_Tri4's collider is enabled and then disabled below, so it ends
        // off and no further pick is possible; clear follows 3 s later.
        Trig4.GetComponent<BoxCollider>().enabled = false;
        Pick_Tri4.GetComponent<BoxCollider>().enabled = true;
        Drop_Button.SetActive(false);
        Final_Cam.SetActive(true);
        Pick_Tri4.SetActive(true);        
        Pick_Tri4.GetComponent<BoxCollider>().enabled = false;
        Invoke("clear", 3);
    }

    void Des_Col4()
    {
        // Finishes round 1: closes Drop_Trig's collider and moves the live pick collider from
        // Pick_Tri to Pick_Tri2.
        Drop_Trig.GetComponent<BoxCollider>().enabled = false;
        Drop_Button.SetActive(false);
        Pick_Tri2.SetActive(true);
        Pick_Tri2.GetComponent<BoxCollider>().enabled = true;
        Pick_Tri.GetComponent<BoxCollider>().enabled = false;
    }

    void clear()
    {
        // FindObjectOfType searches the scene on every call for the first active Game_Play.
        FindObjectOfType<Game_Play>().Cleared_Level();
    }
}
