/*
 * Runs a four-stage planting level from the player object. Entering a tagged spot shows the drop
 * button and stores the spot number in Drop_Counter, and pressing the button starts that stage. A
 * stage hides the player behind a drop camera, then five seconds later restores the player, closes
 * the current spot and activates the next trigger, in the order Drop_Trig, Trig2, Trig3, Trig4.
 */
using UnityEngine;

public class Level_7_Script : MonoBehaviour {

	public GameObject Drop_Button;
	public GameObject Plant_Show;
	public GameObject DropCamera;
	public GameObject Working_MEn;
	public GameObject Player;
	public GameObject Drop_Trig;
	public GameObject Final_Cam;
	public GameObject HomeTrig;

	public GameObject Working_M2;
	public GameObject Working_M3;
	public GameObject Working_M4;

	public GameObject Flower_2;
	public GameObject Flower_3;
	public GameObject Flower_4;

	public GameObject Trig2;
	public GameObject Trig3;
	public GameObject Trig4;

	public GameObject Partical_1;
	public GameObject Partical_2;
	public GameObject Partical_3;
	public GameObject Partical_4;

	/// <summary>
	/// Set by the last tagged trigger entered and left unchanged on exit; Drop_OnClick reads it to
	/// pick the stage.
	/// </summary>
	int Drop_Counter;

	// Use this for initialization
	void Start () {
		// Invoke delays count scaled time, so a timeScale of 1 keeps the 5-, 3- and 1-second
		// timers at normal speed.
		Time.timeScale = 1;
		DropCamera.SetActive (false);

		Working_MEn.SetActive (false);
		Working_M2.SetActive (false);
		Working_M3.SetActive (false);
		Working_M4.SetActive (false);

		Flower_2.SetActive (false);
		Flower_3.SetActive (false);
		Flower_4.SetActive (false);

		Final_Cam.SetActive (false);


		Plant_Show.SetActive (false);
	
	}
	
	// Update is called once per frame
	void Update () {
			
	}

	/// <summary>
	/// The tags are tested separately, so each match overwrites Drop_Counter; for example, entering
	/// Drop3 sets it to 3 and shows the button.
	/// </summary>
	public void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Drop") {
			Drop_Button.SetActive(true);
			Drop_Counter = 1;
		}
		if (col.gameObject.tag == "Drop2") {
			Drop_Button.SetActive(true);
			Drop_Counter = 2;
		}
		if (col.gameObject.tag == "Drop3") {
			Drop_Button.SetActive(true);
			Drop_Counter = 3;
		}
		if (col.gameObject.tag == "Drop4") {
			Drop_Button.SetActive(true);
			Drop_Counter = 4;
		}
	}

	public void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "Drop") {
			Drop_Button.SetActive(false);
		}
		if (col.gameObject.tag == "Drop2") {
			Drop_Button.SetActive(false);
		}
		if (col.gameObject.tag == "Drop3") {
			Drop_Button.SetActive(false);
		}
		if (col.gameObject.tag == "Drop4") {
			Drop_Button.SetActive(false);
		}
	}

	public void Drop_OnClick() {
		if (Drop_Counter == 1) {
			// Invoke finds methods by name on this component, so renaming Wait_Over, a Switch_Trig
			// or a Des_Col method breaks the stage without a compile error.
			Invoke ("Wait_Over", 5);
			Invoke ("Switch_Trig_0", 5);
			Invoke ("Des_Col4", 5);
			Working_MEn.SetActive (true);
			Plant_Show.gameObject.SetActive (true);

		} 
		if (Drop_Counter == 2) {
			Invoke ("Switch_Trig_1", 5);
			Invoke ("Wait_Over", 5);
			Invoke ("Des_Col", 5);
			Working_M2.SetActive (true);
			Flower_2.gameObject.SetActive (true);
		} 
		if (Drop_Counter == 3) {
			Invoke ("Switch_Trig_2", 5);
			Invoke ("Wait_Over", 5);
			Invoke ("Des_Col2", 5);
			Working_M3.SetActive (true);
			Flower_3.SetActive (true);
		}
		if (Drop_Counter == 4) {
			Invoke ("Wait_Over", 5);
			Invoke ("Des_Col3", 5);
			Invoke ("Switch_Trig_3", 5);
			Working_M4.SetActive (true);
			Flower_4.SetActive (true);
		}
		// This runs on every press whatever Drop_Counter holds; only the values 1 to 4 schedule
		// Wait_Over to bring the player back.
		DropCamera.SetActive (true);
		Player.SetActive (false);
		Drop_Button.SetActive (false);
	}

	void Wait_Over(){
		Player.SetActive (true);
		Working_MEn.SetActive (false);
		Working_M2.SetActive (false);
		Working_M3.SetActive (false);
		Working_M4.SetActive (false);
	}

	void Switch_Trig_0() {
		Plant_Show.SetActive (true);
	}

	void Switch_Trig_1() {
		Flower_2.SetActive (true);
	}

	void Switch_Trig_2() {
		Flower_3.SetActive (true);
	}

	void Switch_Trig_3() {
		Flower_4.SetActive (true);
	}

	/// <summary>
	/// Invoked for stage 2: it disables Trig2's collider so the spot cannot fire again, hides the
	/// later flowers and activates Trig3.
	/// </summary>
	void Des_Col() {
		Trig2.GetComponent<BoxCollider> ().enabled = false;
		Drop_Button.SetActive (false);
		Flower_3.SetActive (false);
		Flower_4.SetActive (false);
		Trig3.SetActive (true);
		Invoke ("partical_Des_2", 1f);
	}

	void Des_Col2() {
		Trig3.GetComponent<BoxCollider> ().enabled = false;
		Drop_Button.SetActive (false);
		Flower_4.SetActive (false);
		Trig4.SetActive (true);
		Invoke ("partical_Des_3", 1f);
	}

	/// <summary>
	/// Last stage: the final camera shows at once, and clear reports the level three seconds later.
	/// </summary>
	void Des_Col3() {
		Trig4.GetComponent<BoxCollider> ().enabled = false;
		Drop_Button.SetActive (false);
		Final_Cam.SetActive(true);
		Invoke ("clear", 3f);
		Invoke ("partical_Des_4", 1f);
	}

	/// <summary>
	/// Scheduled for stage 1, despite its number; it closes Drop_Trig and activates Trig2.
	/// </summary>
	void Des_Col4() {
		Drop_Trig.GetComponent<BoxCollider> ().enabled = false;
		Drop_Button.SetActive (false);
		Flower_2.SetActive (false);
		Flower_3.SetActive (false);
		Flower_4.SetActive (false);
		Trig2.SetActive (true);
		Invoke ("partical_Des_1", 1f);
	}


	void clear() {
		// Uses the first active Game_Play found and throws if there is none.
		FindObjectOfType<Game_Play>().Cleared_Level ();
	}

	void partical_Des_1() {
		Partical_1.SetActive (false);
	}

	void partical_Des_2() {
		Partical_2.SetActive (false);
	}

	void partical_Des_3() {
		Partical_3.SetActive (false);
	}

	void partical_Des_4() {
		Partical_4.SetActive (false);
		// HomeTrig appears only after the last stage, one second after Des_Col3.
		HomeTrig.SetActive (true);
	}

}
