/*
 * Runs a house-buying scene. Staying in the owner's trigger switches to a cutscene camera, hides
 * the joystick and queues a timed exchange once; the owner is then swapped for Owner_D, a money
 * total is shown and the house trigger is enabled. Entering that house trigger shows the store
 * panel and button, and House_1_OnClick replaces the old house, shows the final camera and reports
 * the level cleared 7 s later. The player's clip follows the ETCInput axes: Walk while the
 * vertical axis is nonzero, Money when both axes are at rest.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_4_Script : MonoBehaviour
{
    public GameObject Owner,Owner_D,Cam;
    public GameObject Give_Money, TAke_Money;
    public GameObject Old_House, New_House;
    public GameObject Final_CAM;
    public GameObject Pick_Btn;
    public GameObject Main_Cam;
    public AnimationClip Money,Walk,Idle;
    public GameObject TotelMoneyGet,Remain_Money;
    public GameObject House_Store,Store,Store_BTN;
    public GameObject Joy,House_Trig;
    public float AnimSpeed = 5f;
    /// <summary>
    /// Set on the first OnTriggerStay with the owner and never cleared, so the exchange is queued
    /// once per scene.
    /// </summary>
    bool Talk_Queued;


    void Start()
    {

        // Layer 1 lets the Money clip override clips on layer 0, and WrapMode.Once makes it play a
        // single time instead of looping.
        GetComponent<Animation>()[Money.name].layer = 1;
        GetComponent<Animation>()[Money.name].wrapMode = WrapMode.Once;

        Cam.SetActive(false);
        Owner.GetComponent<Animation>().enabled = false;
        Owner_D.SetActive(false);
        Give_Money.SetActive(false);
        TAke_Money.SetActive(false);
        Old_House.SetActive(true);
        New_House.SetActive(false);
        Final_CAM.SetActive(false);
        TotelMoneyGet.SetActive(false);
        Time.timeScale = 1;
        Pick_Btn.SetActive(false);
        House_Store.SetActive(false);
        Store_BTN.SetActive(false);
        Remain_Money.SetActive(false);
        House_Trig.SetActive(false);

        Main_Cam.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Owner")
        {
            if (ETCInput.GetAxis("Vertical") != 0)
            {
                GetComponent<Animation>().CrossFade(Walk.name, 0.1f,PlayMode.StopAll);
                Debug.Log("Working");
            }
            if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
            {
                GetComponent<Animation>().CrossFade(Money.name, 0.1f, PlayMode.StopAll);
            }

            // Removes the owner's minimap marker on contact.
            Owner.GetComponent<bl_MiniMapItem>().DestroyItem(true);
        }

        if (col.gameObject.tag == "Home")
        {
            House_Store.SetActive(true);
            Store_BTN.SetActive(true);
            Invoke("false_Text", 5);
        }
    }

    /// <summary>
    /// Runs every physics step while inside; the first step alone queues wait and Money_Gone, so
    /// the sequence begins 2 s after first contact and runs once.
    /// </summary>
    public void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Owner")
        {
            if (ETCInput.GetAxis("Vertical") != 0)
            {
                GetComponent<Animation>().CrossFade(Walk.name, 0.1f, PlayMode.StopAll);
                Debug.Log("Working");
            }
            if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
            {
                GetComponent<Animation>().CrossFade(Money.name, 0.1f,PlayMode.StopAll);
            }

            Cam.SetActive(true);
            Joy.SetActive(false);
            Main_Cam.SetActive(false);
            Owner.GetComponent<Animation>().enabled = true;
            // With first contact at t=0: Money_Gone runs at 2 s, wait at 4 s, Wait_False at 5 s
            // and Money_Taken at 6.5 s. Both checks read the flag before it is set below.
            if (!Talk_Queued) Invoke("wait", 4f);

            if (!Talk_Queued) Invoke("Money_Gone", 2f);
            Talk_Queued = true;
        }
    }

    public void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Owner")
        {
            // Leaving resets only the cutscene camera and the owner's animation; the joystick and
            // Main_Cam come back in Wait_False.
            Cam.SetActive(false);

            Debug.Log("exit");
            Owner.GetComponent<Animation>().enabled = false;
            }

        if (col.gameObject.tag == "Home")
        {
            Pick_Btn.SetActive(false);
            House_Store.SetActive(false);
            Store_BTN.SetActive(false);
        }
    }

    void wait()
    {
        Owner.GetComponent<Animation>().enabled = false;
        if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
        {
            GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
        }
        Invoke("Wait_False", 1f);
        Invoke("Money_Taken", 2.5f);
        // The house trigger becomes usable only after the owner exchange reaches this step.
        House_Trig.SetActive(true);
    }

    void Wait_False()
    {
        Owner.GetComponent<Animation>().enabled = false;
        Cam.SetActive(false);
        Owner.SetActive(false);
        Owner_D.SetActive(true);
        Joy.SetActive(true);
        Main_Cam.SetActive(true);
    }

    void Money_Gone()
    {
        Give_Money.SetActive(true);
        TAke_Money.SetActive(false);
    }

    void Money_Taken()
    {
        Give_Money.SetActive(false);
        TAke_Money.SetActive(true);
        TotelMoneyGet.SetActive(true);
    }

    void clear()
    {
        FindObjectOfType<Game_Play>().Cleared_Level();
    }

    public void  House_1_OnClick()
    {
        Old_House.SetActive(false);
        New_House.SetActive(true);
        Final_CAM.SetActive(true);
        Store.SetActive(false);
        Remain_Money.SetActive(true);
        TotelMoneyGet.SetActive(false);
        Invoke("clear", 7);
    }

    void false_Text()
    {
        // Hides only the store panel 5 s after entering the house trigger; Store_BTN stays visible
        // until the player leaves.
        House_Store.SetActive(false);
    }

    void After_aSecond()
    {
        GetComponent<CharacterAnimation>().enabled = true;
    }
}
