/*
 * Runs three talks in a fixed chain through Unity trigger callbacks on colliders tagged "Job",
 * "Jobb" and "Jobbb", one per man. Entering a trigger picks a walk or talking clip from the
 * ETCInput axes, mutes the main camera audio, hides the controls and removes that man's minimap
 * item; the first two also activate the next man, so Men2 and Men3 appear only after the previous
 * talk begins. While the player stays in a trigger, its tag queues its own wait method once. That
 * method enables the man's animation and schedules a finish method, which swaps the man for his D_
 * counterpart and restores the controls and audio. Only the third finish schedules clear, which
 * reports the level as cleared to Game_Play.
 */
using UnityEngine;


	public class Level_1_Script : MonoBehaviour {
	
	public GameObject Cam;
	public AnimationClip Talking;
	public GameObject Joystick;
	public GameObject Pause_BTN;
	public GameObject Touch;
	public AnimationClip Walk;
	public float AnimSpeed = 5.0f;
    public GameObject Men1;
public GameObject Men2;
public GameObject Men3;
public GameObject D_Men1;
public GameObject D_Men2;
public GameObject D_Men3;
	public AnimationClip Idle;
	public GameObject Main_Cam_Audio;
	/// <summary>
	/// One flag per tag, set on the first stay step; nothing in this class clears them, so each
	/// talk can be queued only once.
	/// </summary>
	bool Job_Queued, Jobb_Queued, Jobbb_Queued;
	// Use this for initialization
	void Start () 
	{
        
		// Layer 1 and ClampForever keep Talking weighted above the base clips and holding its last
		// frame until a finish method stops it.
		GetComponent<Animation>()[Talking.name].layer = 1;
		GetComponent<Animation>()[Talking.name].wrapMode = WrapMode.ClampForever;
        		Cam.SetActive(false);
				// The men start frozen; only their wait methods turn animation on, and the finish
				// methods or a trigger exit turn it back off.
				Men1.GetComponent<Animation>().enabled=false;
				Men2.GetComponent<Animation>().enabled=false;
				Men3.GetComponent<Animation>().enabled=false;
				D_Men2.SetActive(false);
				D_Men3.SetActive(false);
				D_Men1.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
    		
		}
	    void OnTriggerEnter(Collider obj)
    {

		// A collider carries one tag, so at most one of these three independent branches runs per
		// call.
		if (obj.gameObject.tag=="Job"){
			    	// A nonzero Vertical picks Walk and both axes at zero picks Talking;
			    	// Horizontal alone leaves the current clip playing.
			    	if (ETCInput.GetAxis("Vertical")  != 0) {
	GetComponent<Animation>().CrossFade(Walk.name, 0.1f, PlayMode.StopAll);
	print ("Working");
}
	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Talking.name, 0.1f, PlayMode.StopAll);
		}
		
		


		Men1.GetComponent<bl_MiniMapItem>().DestroyItem(true);
		Main_Cam_Audio.GetComponent<AudioSource>().enabled=false;
		// Activating Men2 here makes the second talk reachable only after the first one has
		// started.
		Men2.SetActive(true);
		Joystick.SetActive(false);
		Touch.gameObject.SetActive(false);
		Pause_BTN.SetActive(false);
		}

		 if (obj.gameObject.tag=="Jobb"){
			    	if (ETCInput.GetAxis("Vertical")  != 0) {
	GetComponent<Animation>().CrossFade(Walk.name, 0.1f, PlayMode.StopAll);
	print ("Working");
}
	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Talking.name, 0.1f, PlayMode.StopAll);
		}
		
		


		Men2.GetComponent<bl_MiniMapItem>().DestroyItem(true);
		Main_Cam_Audio.GetComponent<AudioSource>().enabled=false;
		// Likewise, Men3 appears once the second talk has started.
		Men3.SetActive(true);
		Joystick.SetActive(false);
		Touch.gameObject.SetActive(false);
		Pause_BTN.SetActive(false);
		} 
		 if (obj.gameObject.tag=="Jobbb"){
			    	if (ETCInput.GetAxis("Vertical")  != 0) {
	GetComponent<Animation>().CrossFade(Walk.name, 0.1f, PlayMode.StopAll);
	print ("Working");
}
	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Talking.name, 0.1f, PlayMode.StopAll);
		}
		
		


		Men3.GetComponent<bl_MiniMapItem>().DestroyItem(true);
		Main_Cam_Audio.GetComponent<AudioSource>().enabled=false;
		Joystick.SetActive(false);
		Touch.gameObject.SetActive(false);
		Pause_BTN.SetActive(false);
		} 
    }
	/// <summary>
	/// Runs on every physics step while inside; each talk is queued by Invoke on its first step
	/// only, so its wait and finish run once.
	/// </summary>
	void OnTriggerStay(Collider obj)
    {

		if (obj.gameObject.tag=="Job"){
			    	if (ETCInput.GetAxis("Vertical")  != 0) {
	GetComponent<Animation>().CrossFade(Walk.name, 0.1f, PlayMode.StopAll);
	print ("Working");
}
	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Talking.name, 0.1f, PlayMode.StopAll);
		}
		
		


        Cam.SetActive(true);
		Joystick.SetActive(false);
		Touch.gameObject.SetActive(false);
		Pause_BTN.SetActive(false);
		if (!Job_Queued) Invoke("wait",5f);
		Job_Queued = true;
		}

		 if (obj.gameObject.tag=="Jobb"){
			    	if (ETCInput.GetAxis("Vertical")  != 0) {
	GetComponent<Animation>().CrossFade(Walk.name, 0.1f, PlayMode.StopAll);
	print ("Working");
}
	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Talking.name, 0.1f, PlayMode.StopAll);
		}
		
		


        Cam.SetActive(true);
		Joystick.SetActive(false);
		Touch.gameObject.SetActive(false);
		Pause_BTN.SetActive(false);
				if (!Jobb_Queued) Invoke("wait_For_two",5f);
				Jobb_Queued = true;
		} 
		 if (obj.gameObject.tag=="Jobbb"){
			    	if (ETCInput.GetAxis("Vertical")  != 0) {
	GetComponent<Animation>().CrossFade(Walk.name, 0.1f, PlayMode.StopAll);
	print ("Working");
}
	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Talking.name, 0.1f, PlayMode.StopAll);
		}
		
		


        Cam.SetActive(true);
		Joystick.SetActive(false);
		Touch.gameObject.SetActive(false);
		Pause_BTN.SetActive(false);
			if (!Jobbb_Queued) Invoke("wait_For_three",5f);
			Jobbb_Queued = true;
		} 
    }
	    /// <summary>
	    /// Leaving any of the three triggers shuts Cam and freezes all three men, not just the one
	    /// tied to that tag; a wait already queued still fires later and re-enables that man's
	    /// animation.
	    /// </summary>
	    void OnTriggerExit(Collider obj)
    {
        if (obj.gameObject.tag=="Job"){
		Cam.SetActive(false);
		print("exit");
				Men1.GetComponent<Animation>().enabled=false;
				Men2.GetComponent<Animation>().enabled=false;
				Men3.GetComponent<Animation>().enabled=false;
		}
		
		        if (obj.gameObject.tag=="Jobb"){
		Cam.SetActive(false);
		print("exit");
				Men1.GetComponent<Animation>().enabled=false;
				Men2.GetComponent<Animation>().enabled=false;
				Men3.GetComponent<Animation>().enabled=false;
		}
				
		        if (obj.gameObject.tag=="Jobbb"){
		Cam.SetActive(false);
		print("exit");
				Men1.GetComponent<Animation>().enabled=false;
				Men2.GetComponent<Animation>().enabled=false;
				Men3.GetComponent<Animation>().enabled=false;
		}
	
		
    }

	void wait(){
				Men1.GetComponent<Animation>().enabled=true;
				    		    	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
		}
				// Men1's talk runs longer: a first stay at t gives wait at t+5 and Wait_False at
				// t+12, while the other two talks finish at t+10.
				Invoke("Wait_False",7f);
	}
	void wait_For_two(){
				Men2.GetComponent<Animation>().enabled=true;
				    		    	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
		}
				Invoke("Wait_False_Two",5f);
	}
	void wait_For_three(){
				Men3.GetComponent<Animation>().enabled=true;
				    		    	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
		}
				Invoke("Wait_False_Three",5f);
	}
			void Wait_False(){
				Men1.GetComponent<Animation>().enabled=false;
				Main_Cam_Audio.GetComponent<AudioSource>().enabled=true;
		Cam.SetActive(false);
		D_Men1.SetActive(true);
		Men1.SetActive(false);
		// Restores the joystick, touch and pause controls hidden during the talk.
		Joystick.SetActive(true);
		Touch.gameObject.SetActive(true);
		Pause_BTN.SetActive(true);
		
		// Stops Talking by name regardless of input, since the Idle crossfade below runs only when
		// both axes are zero and Talking would otherwise stay clamped on layer 1.
		GetComponent<Animation>().Stop(Talking.name);
									    				    	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
		}
		

	}
			void Wait_False_Two(){
				Men2.GetComponent<Animation>().enabled=false;
				Main_Cam_Audio.GetComponent<AudioSource>().enabled=true;
		Cam.SetActive(false);
		D_Men2.SetActive(true);
		Men2.SetActive(false);
		Joystick.SetActive(true);
		Touch.gameObject.SetActive(true);
		Pause_BTN.SetActive(true);
		
		GetComponent<Animation>().Stop(Talking.name);
									    				    	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
		}
		

	}
			void Wait_False_Three(){
				Men3.GetComponent<Animation>().enabled=false;
				Main_Cam_Audio.GetComponent<AudioSource>().enabled=true;
		Cam.SetActive(false);
		D_Men3.SetActive(true);
		Men3.SetActive(false);
		Joystick.SetActive(true);
		Touch.gameObject.SetActive(true);
		Pause_BTN.SetActive(true);
		
		GetComponent<Animation>().Stop(Talking.name);
									    				    	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
		}
						// Only the third talk ends the level: with its first stay at t,
						// Wait_False_Three runs at t+10 and clear at t+13.
						Invoke("clear",3);

	}
	/// <summary>
	/// Looks up the Game_Play instance by type at call time rather than holding a reference.
	/// </summary>
	void clear(){
		FindObjectOfType<Game_Play>().Cleared_Level();
	}

   }
