/*
 * Runs a four-spot watering level from the player object. Entering a tagged spot shows the drop
 * button and a water gauge and records the spot number. Holding the water control drains the
 * gauge, and when it empties, Update runs that spot's completion handler. Each handler closes its
 * own collider and enables the next one, so the spots open in the order Drop_Trig, Trig2, Trig3,
 * Trig4, and the fourth spot reports the level cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_8_Script : MonoBehaviour {


	public GameObject Drop_Button;
	public GameObject Plant_Show;
	public GameObject DropCamera;
	public GameObject Working_MEn;
	public GameObject Player;
	public GameObject Drop_Trig;
	public GameObject Final_Cam;

	public GameObject Working_M2;
	public GameObject Working_M3;
	public GameObject Working_M4;

	public GameObject Trig2;
	public GameObject Trig3;
	public GameObject Trig4;

	public Image WaterFill;

	public GameObject Partical_1;
	public GameObject Partical_2;
	public GameObject Partical_3;
	public GameObject Partical_4;

	public GameObject Water_Particals;
	public AnimationClip Water_Plant;

	/// <summary>
	/// True while the water control is held at a spot; Update drains the gauge only then and
	/// refills it to 1 otherwise.
	/// </summary>
	bool pressed;
	int Drop_Counter;
	/// <summary>
	/// Gauge drain per second: going from 1 to below 0.01 takes 0.99 / 0.5, about 1.98 seconds of
	/// holding.
	/// </summary>
	private float fillSpeed = 0.5f;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		DropCamera.SetActive (false);

		Working_MEn.SetActive (false);
		Working_M2.SetActive (false);
		Working_M3.SetActive (false);
		Working_M4.SetActive (false);

		WaterFill.gameObject.SetActive (false);

		Final_Cam.SetActive (false);

		// The later spots start with their colliders off, so they raise no trigger events until
		// the previous spot's handler enables them.
		Trig2.GetComponent<BoxCollider> ().enabled = false;
		Trig3.GetComponent<BoxCollider> ().enabled = false;
		Trig4.GetComponent<BoxCollider> ().enabled = false;

		Water_Particals.SetActive (false);
		// Layer 1 and WrapMode.Once make the watering clip play a single time, above clips on the
		// base layer.
		GetComponent<Animation>()[Water_Plant.name].layer = 1;
		GetComponent<Animation>()[Water_Plant.name].wrapMode = WrapMode.Once;
	
	}
	
	// Update is called once per frame
	void Update () {
		if (pressed) {
			WaterFill.fillAmount = WaterFill.fillAmount - fillSpeed * Time.deltaTime;
			// Each branch restores the player, runs the spot's handler and hides the gauge, button
			// and water particles; the Drop_Counter test picks the spot.
			if (WaterFill.fillAmount < 0.01f && Drop_Counter == 1) {
				print("there");
				Wait_Over ();
				Switch_Trig_0 ();
				// Completion handlers set pressed to false and Drop_Counter to 0, so this block
				// runs once per spot rather than every frame, or again on a later hold.
				Des_Col4 ();

				WaterFill.gameObject.SetActive(false);
				Drop_Button.SetActive (false);
				Water_Particals.SetActive (false);
			}
			else if (WaterFill.fillAmount < 0.01f && Drop_Counter == 2){
				print(".........");
				Switch_Trig_1 ();
				Wait_Over ();
				Des_Col ();

				WaterFill.gameObject.SetActive(false);
				Drop_Button.SetActive (false);
				Water_Particals.SetActive (false);
			}
			else if (WaterFill.fillAmount < 0.01f && Drop_Counter == 3){
				Switch_Trig_2 ();
				Wait_Over ();
				Des_Col2 ();

				WaterFill.gameObject.SetActive(false);
				Drop_Button.SetActive (false);
				Water_Particals.SetActive (false);
			}
			else if (WaterFill.fillAmount < 0.01f && Drop_Counter == 4){
				Wait_Over ();
				Des_Col3 ();
				Switch_Trig_3 ();

				WaterFill.gameObject.SetActive(false);
				Drop_Button.SetActive (false);
				Water_Particals.SetActive (false);
			}
		} else if (!pressed) {
			// Releasing before the gauge empties restarts it from full, so the hold has to be
			// continuous.
			WaterFill.fillAmount = 1;
		}	
	}

	public void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Drop") {
			Drop_Button.SetActive(true);
			Drop_Counter = 1;
			WaterFill.gameObject.SetActive (true);
		}
		if (col.gameObject.tag == "Drop2") {
			Drop_Button.SetActive(true);
			Drop_Counter = 2;
			WaterFill.gameObject.SetActive (true);
		}
		if (col.gameObject.tag == "Drop3") {
			Drop_Button.SetActive(true);
			Drop_Counter = 3;
			WaterFill.gameObject.SetActive (true);
		}
		if (col.gameObject.tag == "Drop4") {
			Drop_Button.SetActive(true);
			Drop_Counter = 4;
			WaterFill.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Leaving clears Drop_Counter, so a hold still in progress keeps draining the gauge without
	/// completing any spot.
	/// </summary>
	public void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "Drop") {
			Drop_Button.SetActive(false);
			WaterFill.gameObject.SetActive (false);
			Drop_Counter = 0;
		}
		if (col.gameObject.tag == "Drop2") {
			Drop_Button.SetActive(false);
			WaterFill.gameObject.SetActive (false);
			Drop_Counter = 0;
		}
		if (col.gameObject.tag == "Drop3") {
			Drop_Button.SetActive(false);
			WaterFill.gameObject.SetActive (false);
			Drop_Counter = 0;
		}
		if (col.gameObject.tag == "Drop4") {
			Drop_Button.SetActive(false);
			WaterFill.gameObject.SetActive (false);
			Drop_Counter = 0;
		}
	}

	/// <summary>
	/// Only switches the view: all four workers appear whatever Drop_Counter holds, and Wait_Over
	/// hides them again when a spot completes.
	/// </summary>
	public void Drop_OnClick() {
		DropCamera.SetActive (true);
		Working_MEn.SetActive (true);
		Working_M2.SetActive (true);
		Working_M3.SetActive (true);
		Working_M4.SetActive (true);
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
	}

	void Switch_Trig_2() {
	}

	void Switch_Trig_3() {
	}

	/// <summary>
	/// Completes spot 2 by closing Trig2's collider and opening Trig3's; the particle marker moves
	/// half a second later.
	/// </summary>
	void Des_Col() {
		pressed = false;
		Drop_Counter = 0;
		Trig2.GetComponent<BoxCollider> ().enabled = false;
		Trig3.GetComponent<BoxCollider> ().enabled = true;
		Invoke ("partical_Des_2", .5f);
	}

	void Des_Col2() {
		pressed = false;
		Drop_Counter = 0;
		Trig3.GetComponent<BoxCollider> ().enabled = false;

		Trig4.GetComponent<BoxCollider> ().enabled = true;
		Invoke ("partical_Des_3", .5f);
	}

	/// <summary>
	/// Spot 4: shows the final camera and reports the level cleared three seconds later.
	/// </summary>
	void Des_Col3() {
		pressed = false;
		Drop_Counter = 0;
		Trig4.GetComponent<BoxCollider> ().enabled = false;
		Final_Cam.SetActive(true);
		Invoke ("clear", 3f);
		Invoke ("partical_Des_4", .5f);
	}

	/// <summary>
	/// Runs for spot 1, closing Drop_Trig and opening Trig2.
	/// </summary>
	void Des_Col4() {
		Drop_Trig.GetComponent<BoxCollider> ().enabled = false;
		Trig2.GetComponent<BoxCollider> ().enabled = true;
		pressed = false;
		Drop_Counter = 0;
	
		Invoke ("partical_Des_1", .5f);
	}


	void clear() {
		// Throws if the scene has no active Game_Play.
		FindObjectOfType<Game_Play>().Cleared_Level ();
	}

	/// <summary>
	/// Each step turns off the finished spot's particles and turns on the next set, moving the lit
	/// marker from Partical_1 through Partical_4.
	/// </summary>
	void partical_Des_1() {
		Partical_1.SetActive (false);
		Partical_2.SetActive (true);
	}

	void partical_Des_2() {
		Partical_2.SetActive (false);
		Partical_3.SetActive (true);
	}

	void partical_Des_3() {
		Partical_3.SetActive (false);
		Partical_4.SetActive (true);
	}

	void partical_Des_4() {
		Partical_4.SetActive (false);
	}

	public void Water_on() {
		Water_Particals.SetActive (true);
		// pressed is set only for counters 1 to 4, so holding outside a spot drains nothing.
		if (Drop_Counter == 1) {
			pressed = true;
		}
		if (Drop_Counter == 2) {
			pressed = true;
		}
		if (Drop_Counter == 3) {
			pressed = true;
		}
		if (Drop_Counter == 4) {
			pressed = true;
		}
		// The clip plays only when both joystick axes read exactly zero, so watering while moving
		// shows particles with no animation; StopAll halts every other clip on the component.
		if (ETCInput.GetAxis("Vertical") == 0f && ETCInput.GetAxis("Horizontal") == 0f) {
			GetComponent<Animation>().CrossFade (Water_Plant.name, 0.1f, PlayMode.StopAll);
		}
		
	}

	public void Water_Off() {
		Water_Particals.SetActive (false);
		// Clears pressed, so the next Update resets the gauge to full.
		GetComponent<Animation>().Stop (Water_Plant.name);
		pressed = false;
	}

}
