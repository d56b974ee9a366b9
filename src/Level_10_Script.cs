/*
 * Runs a single scripted talk and then a delivery scene, driven by Unity trigger callbacks on a
 * collider tagged "Job". Entering the trigger picks a walk or talking clip from the ETCInput axes,
 * removes Men1's minimap item, mutes the main camera audio and hides the joystick and touch
 * controls. The first stay step enables Cam and starts a timed Invoke chain: wait, then
 * Wait_False, which swaps Men1 for D_Men1 and calls delivery_work, then clear. Leaving the trigger
 * turns Cam off and freezes Men1's animation.
 */
using UnityEngine;


	public class Level_10_Script : MonoBehaviour {
	
	public GameObject Cam;
	public GameObject Deliverymen;
	public GameObject Player;
	public GameObject DeliveryFlowers;
	public GameObject finalcam;
	public GameObject JoyStik;
	public GameObject Touch;
	public AnimationClip Talking;
	public AnimationClip Walk;
	public GameObject Playscreen;
	public float AnimSpeed = 5.0f;
    public GameObject Men1;
	public GameObject D_Men1;
	public AnimationClip Idle;
	public GameObject Main_Cam_Audio;
	bool Job_Queued;
	// Use this for initialization
	void Start () 
	{
        
		// Talking sits on layer 1 with ClampForever, so it holds its last frame after finishing
		// until Wait_False stops it by name.
		GetComponent<Animation>()[Talking.name].layer = 1;
		GetComponent<Animation>()[Talking.name].wrapMode = WrapMode.ClampForever;
        		Cam.SetActive(false);
				Men1.GetComponent<Animation>().enabled=false;
				D_Men1.SetActive(false);
				Deliverymen.SetActive(false);
				DeliveryFlowers.SetActive(false);
				finalcam.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
    		
		}
	    void OnTriggerEnter(Collider obj)
    {

		if (obj.gameObject.tag=="Job"){
			    	// A nonzero Vertical picks Walk and both axes at zero picks Talking; with only
			    	// Horizontal nonzero, say 0.5, neither branch runs and the current clip keeps
			    	// playing.
			    	if (ETCInput.GetAxis("Vertical")  != 0) {
	GetComponent<Animation>().CrossFade(Walk.name, 0.1f, PlayMode.StopAll);
	print ("Working");
}
	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Talking.name, 0.1f, PlayMode.StopAll);
		}
		
		


		Men1.GetComponent<bl_MiniMapItem>().DestroyItem(true);
		Main_Cam_Audio.GetComponent<AudioSource>().enabled=false;
		JoyStik.SetActive(false);
		Touch.SetActive(false);
		
		}
    }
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
		// Queued on the first stay step only, as in Level_1, so wait and everything after it run
		// once.
		if (!Job_Queued) Invoke("wait",5f);
		Job_Queued = true;
		}
    }
	    void OnTriggerExit(Collider obj)
    {
        if (obj.gameObject.tag=="Job"){
		Cam.SetActive(false);
		print("exit");
				Men1.GetComponent<Animation>().enabled=false;
		}
		
    }
	void wait(){
				Men1.GetComponent<Animation>().enabled=true;
				    		    	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
		}
				// With the first stay step at time t, this runs at t+5 and schedules Wait_False
				// for t+10, so clear lands at t+15.
				Invoke("Wait_False",5f);
	}
			void Wait_False(){
				Men1.GetComponent<Animation>().enabled=false;
				Main_Cam_Audio.GetComponent<AudioSource>().enabled=true;
		Cam.SetActive(false);
		D_Men1.SetActive(true);
		Men1.SetActive(false);
		JoyStik.SetActive(false);
		Touch.SetActive(false);
		
		GetComponent<Animation>().Stop(Talking.name);
									    				    	if (ETCInput.GetAxis("Vertical")  == 0 && ETCInput.GetAxis("Horizontal")  == 0) {
		GetComponent<Animation>().CrossFade(Idle.name, 0.1f, PlayMode.StopAll);
		
		}
		
		delivery_work();
		
	}
	void clear(){
		FindObjectOfType<Game_Play>().Cleared_Level();
	}
	void delivery_work(){
		Deliverymen.SetActive(true);
		DeliveryFlowers.SetActive(true);
		finalcam.SetActive(true);
		Player.SetActive(false);
		Invoke("clear",5);
	}


   }
