/*
 * Runs a seed-buying scene with the same once-only owner exchange as the house level. Staying in
 * the owner's trigger switches to Cam, hides the joystick and pause button, and queues Talk_Gone
 * and wait. wait then queues Talk_Taken, which swaps the money displays and enables Shop_Trig, and
 * Wait_False, which swaps the owner for Owner_D and restores the controls. Inside the Seeds
 * trigger the pick button appears, and Seeds_Buy moves the seeds to the player's hand, shows
 * Cam_Seed and reports the level cleared 5 s later.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_5_Script : MonoBehaviour
{
    public GameObject Owner,Owner_D,Cam;
    public GameObject Give_Talk, TAke_Talk;
    public GameObject Shop_Trig,Joy,Pause_BTN;
    public GameObject Total_Money,Added;
    public GameObject Seeds_InHand,Seeds_InShop,Pick_BTN,Cam_Seed;
    public AnimationClip Talk,Walk,Idle;
    public float AnimSpeed = 5f;
    /// <summary>
    /// Never reset, so the talk sequence is queued only once.
    /// </summary>
    bool Talk_Queued;


    void Start()
    {

        // Layer 1 with WrapMode.Once: the Talk clip overrides layer 0 clips and plays a single
        // time.
        GetComponent<Animation>()[Talk.name].layer = 1;
        GetComponent<Animation>()[Talk.name].wrapMode = WrapMode.Once;

        Cam.SetActive(false);
        Owner.GetComponent<Animation>().enabled = false;
        Owner_D.SetActive(false);
        Give_Talk.SetActive(false);
        TAke_Talk.SetActive(false);
        Total_Money.SetActive(true);
        Added.SetActive(false);
        Time.timeScale = 1;
        Seeds_InHand.SetActive(false);
        Seeds_InShop.SetActive(true);
        Pick_BTN.SetActive(false);
        Cam_Seed.SetActive(false);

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
                GetComponent<Animation>().CrossFade(Talk.name, 0.1f, PlayMode.StopAll);
            }
            Owner.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            Joy.gameObject.SetActive(false);
            Pause_BTN.gameObject.SetActive(false);
        }

        if(col.gameObject.tag == "Seeds")
        {
            Pick_BTN.SetActive(true);
        }
    }

    /// <summary>
    /// Runs every physics step inside the trigger; wait and Talk_Gone are queued on the first step
    /// only.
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
                GetComponent<Animation>().CrossFade(Talk.name, 0.1f,PlayMode.StopAll);
            }

            Cam.SetActive(true);
            Owner.GetComponent<Animation>().enabled = true;
            Joy.gameObject.SetActive(false);
            Pause_BTN.gameObject.SetActive(false);
            if (!Talk_Queued) Invoke("wait", 4f);

            // From first contact at t=0: Talk_Gone runs at 2 s, wait at 4 s, Talk_Taken at 6.5 s
            // and Wait_False at 8 s.
            if (!Talk_Queued) Invoke("Talk_Gone", 2f);
            Talk_Queued = true;
        }
    }

    public void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Owner")
        {
            Cam.SetActive(false);

            Debug.Log("exit");
            Owner.GetComponent<Animation>().enabled = false;
        }

        if (col.gameObject.tag == "Seeds")
        {
            Pick_BTN.SetActive(false);
        }
    }

    void wait()
    {
        Owner.GetComponent<Animation>().enabled = false;
        if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
        {
            GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
        }
        // Here Wait_False runs after Talk_Taken, so the owner camera is still active while the
        // added money is shown.
        Invoke("Wait_False", 4f);
        Invoke("Talk_Taken", 2.5f);
    }

    void Wait_False()
    {
        Owner.GetComponent<Animation>().enabled = false;
        Cam.SetActive(false);
        Owner.SetActive(false);
        Owner_D.SetActive(true);
        Joy.gameObject.SetActive(true);
        Pause_BTN.gameObject.SetActive(true);
    }

    void Talk_Gone()
    {
        Give_Talk.SetActive(true);
        TAke_Talk.SetActive(false);
    }

    void Talk_Taken()
    {
        Give_Talk.SetActive(false);
        TAke_Talk.SetActive(true);
        Total_Money.SetActive(false);
        Added.SetActive(true);
        // Shop_Trig is enabled only here, so the shop opens only after the talk sequence.
        Shop_Trig.SetActive(true);
       
    }

    void clear()
    {
        FindObjectOfType<Game_Play>().Cleared_Level();
    }


    public void Seeds_Buy()
    {
        Seeds_InHand.SetActive(true);
        Seeds_InShop.SetActive(false);
        Cam_Seed.SetActive(true);
        TAke_Talk.SetActive(true);
        Pick_BTN.SetActive(false);
        Invoke("clear",5);
    }
}
