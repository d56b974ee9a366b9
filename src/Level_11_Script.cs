/*
 * Runs a three-step talk sequence on the player. Entering a trigger tagged "Job", "Jobb" or
 * "Jobbb" hides the on-screen controls and mutes the AudioSource on Main_Cam_Audio. Staying inside
 * turns on Cam and starts a one-shot timer chain: it plays the matching Men animation, then
 * replaces that Men object with its D_Men object, shows an Order object and returns the controls.
 * The "Job" enter activates Men2 and the "Jobb" enter activates Men3, so the people appear in
 * turn. Timers use Invoke by method name, so renaming a scheduled method breaks the chain without
 * a compile error, and the third step ends with Game_Play.Cleared_Level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level_11_Script : MonoBehaviour {

    public float AnimSpeed = 5f;
    public GameObject Cam;
    public GameObject Joystick;

    public GameObject Pause_BTN;
	public GameObject Touchh;

    public AnimationClip Talking;
    public AnimationClip Walk;
    public AnimationClip Idle;

    public GameObject Men1;
    public GameObject Men2;
    public GameObject Men3;

    public GameObject D_Men1;
    public GameObject D_Men2;
    public GameObject D_Men3;


    public GameObject Main_Cam_Audio;
    /// <summary>
    /// One flag per trigger tag, set on the first OnTriggerStay so its 8 s timer is scheduled only
    /// once; nothing in this class clears them, so each talk runs at most once per instance.
    /// </summary>
    bool Job_Queued, Jobb_Queued, Jobbb_Queued;

    public GameObject Order_1;
    public GameObject Order_2;
    public GameObject Order_3;


    // Use this for initialization
    void Start()
    {
        // Talking goes on layer 1, above the default layer 0, and is set to play once instead of
        // looping, so it ends on its own rather than repeating.
        GetComponent<Animation>()[Talking.name].layer = 1;
        GetComponent<Animation>()[Talking.name].wrapMode = WrapMode.Once;
        Cam.SetActive(false);

        // The Men animations stay off until their wait method turns them on, so each person holds
        // still until its talk timer fires.
        Men1.GetComponent<Animation>().enabled = false;
        Men2.GetComponent<Animation>().enabled = false;
        Men3.GetComponent<Animation>().enabled = false;

        // D_Men objects are shown only when a talk ends, in place of the matching Men object.
        D_Men2.SetActive(false);
        D_Men3.SetActive(false);
        D_Men1.SetActive(false);

        // One Order object becomes visible per finished talk.
        Order_1.gameObject.SetActive(false);
        Order_2.gameObject.SetActive(false);
        Order_3.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update() {
    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.tag == "Job")
        {
            // The two input checks are separate: vertical movement picks Walk, no input on either
            // axis picks Talking, and horizontal-only input (e.g. Vertical 0, Horizontal 0.5)
            // leaves the current clip playing.
            if (ETCInput.GetAxis("Vertical") != 0)
            {
                GetComponent<Animation>().CrossFade(Walk.name, 0.1f, PlayMode.StopAll);
                print("Working");
            }

            if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
            {
                GetComponent<Animation>().CrossFade(Talking.name, 0.1f, PlayMode.StopAll);
            }
            Men1.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            // This mute is undone only by the Wait_False methods, after the timer chain completes.
            Main_Cam_Audio.GetComponent<AudioSource>().enabled = false;
            // Men2 is the object whose animation the "Jobb" step later plays in wait_For_two.
            Men2.SetActive(true);
            Joystick.SetActive(false);
			Touchh.SetActive(false);
            Pause_BTN.SetActive(false);

        }

        if (obj.gameObject.tag == "Jobb")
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
            Men2.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            Main_Cam_Audio.GetComponent<AudioSource>().enabled = false;
            Men3.SetActive(true);
            Joystick.SetActive(false);
            Touchh.SetActive(false);
            Pause_BTN.SetActive(false);

        }

        if (obj.gameObject.tag == "Jobbb")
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
            // The last step activates no further Men object.
            Men3.GetComponent<bl_MiniMapItem>().DestroyItem(true);
            Main_Cam_Audio.GetComponent<AudioSource>().enabled = false;
            Joystick.SetActive(false);
            Touchh.SetActive(false);
            Pause_BTN.SetActive(false);
        }
    }

    /// <summary>
    /// This runs on every physics step while the player overlaps the trigger. Each call re-applies
    /// the cutscene state; the talk timer is scheduled on the first call only.
    /// </summary>
    void OnTriggerStay(Collider obj)
    {
        if (obj.gameObject.tag == "Job")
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
            Joystick.SetActive(false);
            Touchh.SetActive(false);
            Pause_BTN.SetActive(false);
            // Example: if the first stay inside "Job" happens at time t, wait runs at t + 8 s and
            // Wait_False at t + 11 s, which is when the controls come back.
            if (!Job_Queued) Invoke("wait", 8f);
            Job_Queued = true;
        }


        if (obj.gameObject.tag == "Jobb")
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
            Joystick.SetActive(false);
            Touchh.SetActive(false);
            Pause_BTN.SetActive(false);
            // For "Jobb", wait_For_two runs at t + 8 s and Wait_False_Two at t + 12 s.
            if (!Jobb_Queued) Invoke("wait_For_two", 8f);
            Jobb_Queued = true;
        }


        if (obj.gameObject.tag == "Jobbb")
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
            Joystick.SetActive(false);
            Touchh.SetActive(false);
            Pause_BTN.SetActive(false);
            // For "Jobbb", the chain reaches wait_For_three at t + 8 s, Wait_False_Three at t + 13
            // s and Cleared_Level at t + 16 s.
            if (!Jobbb_Queued) Invoke("wait_For_three", 8f);
            Jobbb_Queued = true;
        }
    }

    /// <summary>
    /// Leaving a trigger turns Cam off and freezes all three Men animations but cancels no Invoke.
    /// A talk already scheduled still runs its wait step, which turns the Men animation back on,
    /// and then its Wait_False step.
    /// </summary>
    void OnTriggerExit(Collider obj)
    {
        if (obj.gameObject.tag == "Job")
        {
            Cam.SetActive(false);
            print("exit");
            Men1.GetComponent<Animation>().enabled = false;
            Men2.GetComponent<Animation>().enabled = false;
            Men3.GetComponent<Animation>().enabled = false;
        }

        if (obj.gameObject.tag == "Jobb")
        {
            Cam.SetActive(false);
            print("exit");
            Men1.GetComponent<Animation>().enabled = false;
            Men2.GetComponent<Animation>().enabled = false;
            Men3.GetComponent<Animation>().enabled = false;
        }


        if (obj.gameObject.tag == "Jobbb")
        {
            Cam.SetActive(false);
            print("exit");
            Men1.GetComponent<Animation>().enabled = false;
            Men2.GetComponent<Animation>().enabled = false;
            Men3.GetComponent<Animation>().enabled = false;
        }
    }


    /// <summary>
    /// Called by name 8 s after the first "Job" stay; Idle replaces the Talking clip only when both
    /// axes read 0, otherwise the player's current clip is left alone.
    /// </summary>
    void wait()
    {
        Men1.GetComponent<Animation>().enabled = true;

        if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
        {
            GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
        }
        Invoke("Wait_False", 3);
    }

    /// <summary>
    /// Same pattern as wait, but for Men2, with a 4 s hold before Wait_False_Two.
    /// </summary>
    void wait_For_two()
    {
        Men2.GetComponent<Animation>().enabled = true;

        if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
        {
            GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
        }
        Invoke("Wait_False_Two", 4f);
    }

    /// <summary>
    /// Same pattern as wait, but for Men3, with a 5 s hold.
    /// </summary>
    void wait_For_three()
    {
        Men3.GetComponent<Animation>().enabled = true;

        if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
        {
            GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
        }
        Invoke("Wait_False_Three", 5f);
    }

    /// <summary>
    /// Reverses what the "Job" enter and stay handlers set: audio, Cam and the three controls are
    /// restored, and Men1 is replaced by D_Men1.
    /// </summary>
    void Wait_False()
    {
        Men1.GetComponent<Animation>().enabled = false;
        Main_Cam_Audio.GetComponent<AudioSource>().enabled = true;
        Cam.SetActive(false);

        D_Men1.SetActive(true);
        Men1.SetActive(false);

        Joystick.SetActive(true);
        Touchh.SetActive(true);
        Pause_BTN.SetActive(true);
        Order_1.gameObject.SetActive(true);
        // Talking is stopped before the input check, so if an axis is held and the Idle crossfade
        // is skipped, the player is still not left in the talk clip.
        GetComponent<Animation>().Stop(Talking.name);
        if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
        {
            GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
        }

    }

    void Wait_False_Two()
    {
        Men2.GetComponent<Animation>().enabled = false;
        Main_Cam_Audio.GetComponent<AudioSource>().enabled = true;
        Cam.SetActive(false);

        D_Men2.SetActive(true);
        Men2.SetActive(false);

        Joystick.SetActive(true);
        Touchh.SetActive(true);
        Pause_BTN.SetActive(true);
        Order_2.gameObject.SetActive(true);
        GetComponent<Animation>().Stop(Talking.name);
        if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
        {
            GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
        }
    }

    void Wait_False_Three()
    {
        Men3.GetComponent<Animation>().enabled = false;
        Main_Cam_Audio.GetComponent<AudioSource>().enabled = true;
        Cam.SetActive(false);

        D_Men3.SetActive(true);
        Men3.SetActive(false);

        Joystick.SetActive(true);
        Touchh.SetActive(true);
        Pause_BTN.SetActive(true);
        Order_3.gameObject.SetActive(true);
        GetComponent<Animation>().Stop(Talking.name);
        if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0)
        {
            GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
        }


        // Only the third step ends the level, 3 s after its talk closes.
        Invoke("clear", 3f);
    }

    /// <summary>
    /// Looks up the first Game_Play in the scene at call time, so one must exist when the timer
    /// fires.
    /// </summary>
    void clear()
    {
        FindObjectOfType<Game_Play>().Cleared_Level();
    }
}
