/*
 * Runs one talk with the Owner. Entering the "Owner" trigger hides the joystick and touch
 * controls, mutes Main_Cam_Audio and activates Pick_Trig. Staying inside turns on Cam and starts a
 * one-time timer chain: after 3 s it plays the Owner animation, and after 4 more seconds it
 * replaces Owner with Owner_D and hands the controls back. The timed methods are reached through
 * Invoke by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level_2_Script : MonoBehaviour {
    public float AnimSpeed = 5f;
    public GameObject Owner;
    public GameObject Owner_D;
    public GameObject Cam;
    public GameObject Main_Cam_Audio;
    public GameObject Pick_Trig;
    /// <summary>
    /// Set on the first stay and never cleared here, so the talk runs once per instance even if the
    /// player leaves and comes back.
    /// </summary>
    bool Talk_Queued;

    public AnimationClip Talking;
    public AnimationClip Walk;
    public AnimationClip Idle;
    public GameObject Joystick;
    public GameObject touch;

    // Use this for initialization
    void Start () {
        GetComponent<Animation>()[Talking.name].layer = 1;
        GetComponent<Animation>()[Talking.name].wrapMode = WrapMode.Once;
        Cam.SetActive(false);
        Owner.GetComponent<Animation>().enabled = false;
        Owner_D.SetActive(false);


    }

    // Update is called once per frame
    void Update () {
		
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Owner")
        {
            if (ETCInput.GetAxis("Vertical") != 0)
            {
                GetComponent<Animation>().CrossFade(Walk.name, 0.1f, PlayMode.StopAll);
                print("Working");
            }

            if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
            {
                GetComponent<Animation>().CrossFade(Talking.name, 0.1f, PlayMode.StopAll);
            }
            Owner.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            Main_Cam_Audio.GetComponent<AudioSource>().enabled = false;
            // Pick_Trig becomes active as soon as the talk starts, not when it ends.
            Pick_Trig.SetActive(true);
            Joystick.SetActive(false);
            touch.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs on every physics step while the player overlaps the owner. Each call re-applies the
    /// camera; wait is scheduled on the first call only.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Owner")
        {

            if (ETCInput.GetAxis("Vertical") != 0)
            {
                GetComponent<Animation>().CrossFade(Walk.name, 0.1f, PlayMode.StopAll);
                print("Working");
            }


            if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
            {
                GetComponent<Animation>().CrossFade(Talking.name, 0.1f, PlayMode.StopAll);
            }
            Cam.SetActive(true);
            // Example: a first stay at time t gives wait at t + 3 s and Wait_False at t + 7 s.
            if (!Talk_Queued) Invoke("wait", 3f);
            Talk_Queued = true;
        }
    }

    /// <summary>
    /// Exit cancels no Invoke, so a talk already started still finishes, and wait turns the Owner
    /// animation back on.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Owner")
        {
            Cam.SetActive(false);
            print("exit");
            Owner.GetComponent<Animation>().enabled = false;

        }

    }

    void wait()
    {
        Owner.GetComponent<Animation>().enabled = true;

        if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
        {
            GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
        }
        Invoke("Wait_False", 4f);


    }

    void Wait_False()
    {
        Owner.GetComponent<Animation>().enabled = false;
        Main_Cam_Audio.GetComponent<AudioSource>().enabled = true;
        Cam.SetActive(false);
        Owner.SetActive(false);
        Owner_D.SetActive(true);
        // Stopping Talking first keeps it from carrying on when an axis is held and the Idle
        // crossfade is skipped.
        GetComponent<Animation>().Stop(Talking.name);
        if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
        {
            GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
        }
        Joystick.SetActive(true);
        touch.gameObject.SetActive(true);
    }
}
