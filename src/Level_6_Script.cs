/*
 * Runs an owner meeting that unlocks car control. Start disables the first RCC_CarControllerV3
 * found. Entering the owner's trigger sets a flag, and Update consumes it on the next frame to
 * switch to Cam, mute the main camera's audio and hide the controls. Five seconds after entry,
 * wait starts the owner's animation; five seconds after that, Wait_False swaps Men3 for D_Men3,
 * swaps the money displays, enables HomeTrig and re-enables the car controller. A Van-tagged
 * trigger shows the final camera and reports the level cleared 2 s later.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_6_Script : MonoBehaviour
{
    public GameObject Cam;
    public GameObject Final_Cam;
    public GameObject Money_Have,Money_Spent;
    public GameObject JoyStick,Pause_Btn;
    public GameObject HomeTrig,Take_Money,Touch;
    public AnimationClip Talking, Walk, Idle;
    public float AnimSpeed = 5f;
    public GameObject Men3,D_Men3;
    public GameObject Main_Cam_Audio;
    /// <summary>
    /// Set on entering the owner's trigger and cleared after one pass of Update, by wait, or on
    /// exit, so the camera setup in Update runs once per entry.
    /// </summary>
    public bool isTrigger;
    private Collider ownerCollider;

    void Start()
    {

        GetComponent<Animation>()[Talking.name].layer = 1;
        GetComponent<Animation>()[Talking.name].wrapMode = WrapMode.Once;

        Cam.SetActive(false);
        Men3.GetComponent<Animation>().enabled = false;
        D_Men3.SetActive(false);
        Final_Cam.SetActive(false);
        Money_Spent.SetActive(false);
        Money_Have.SetActive(true);
        FindObjectOfType<RCC_CarControllerV3>().enabled = false;

    }

    // Update is called once per frame
    void Update()
    {
        // A Unity object reference tests false when unset or destroyed, so Update does nothing
        // before the first owner contact.
        if(isTrigger && ownerCollider)
        {
            if (ETCInput.GetAxis("Vertical") != 0)
            {
                GetComponent<Animation>().CrossFade(Walk.name, 0.1f, PlayMode.StopAll);
                Debug.Log("Working");
            }
            if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
            {
                GetComponent<Animation>().CrossFade(Talking.name, 0.1f, PlayMode.StopAll);
            }

            Men3.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            Main_Cam_Audio.GetComponent<AudioSource>().enabled = false;
            Men3.SetActive(true);
            Cam.SetActive(true);
            JoyStick.SetActive(false);
            Touch.SetActive(false);
            Pause_Btn.SetActive(false);

            isTrigger = false;
        }
    }

    public void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "Owner")
        {
            isTrigger = true;
            ownerCollider = obj;            
            // Queued on every owner entry with no guard, so each re-entry schedules wait, and
            // later Wait_False, again.
            Invoke("wait", 5);
        }

        if (obj.gameObject.tag == "Van")
        {          
            Invoke("clear", 2);
            Final_Cam.SetActive(true);
        }
    }

    public void OnTriggerExit(Collider obj)
    {
        if (obj.gameObject.tag == "Owner")
        {
            Cam.SetActive(false);

            Debug.Log("exit");
            Men3.GetComponent<Animation>().enabled = false;
            isTrigger = false;
        }
    }

    void wait()
    {
        isTrigger = false;
        Men3.GetComponent<Animation>().enabled = true;
        if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
        {
            GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
        }

        Invoke("Wait_False", 5f);
    }

    void Wait_False()
    {
        Men3.GetComponent<Animation>().enabled = false;
        Main_Cam_Audio.GetComponent<AudioSource>().enabled = true;
        Take_Money.SetActive(false);
        Cam.SetActive(false);
        D_Men3.SetActive(true);
        Men3.SetActive(false);
        Money_Spent.SetActive(true);
        Money_Have.SetActive(false);
        HomeTrig.SetActive(true);
        // The car controller stays disabled from Start until here, 10 s after entering the owner's
        // trigger.
        FindObjectOfType<RCC_CarControllerV3>().enabled = true;
        GetComponent<Animation>().Stop(Talking.name);

        if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
        {
            GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
        }

        JoyStick.SetActive(true);
        Touch.SetActive(true);
        Pause_Btn.SetActive(true);
    }

    void clear()
    {
        FindObjectOfType<Game_Play>().Cleared_Level();
    }
}
