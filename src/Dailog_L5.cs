/*
 * When a collider tagged "Owner" enters, shows the answer object and plays its clip while
 * disabling the AudioSource on cam, so the two sounds don't overlap. Cam audio comes back after
 * three seconds or on exit, whichever comes first.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class Dailog_L5 : MonoBehaviour {


	public GameObject Start_Answer;
	public GameObject cam;

	public AudioClip Male1_Answer_Voice;


	AudioSource audio_source;

	// Use this for initialization
	void Start () {


		audio_source = GetComponent<AudioSource>();



		Start_Answer.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}



	public void OnTriggerEnter(Collider col){


		if(col.gameObject.tag == "Owner"){



			Start_Answer.SetActive(true);

			cam.GetComponent<AudioSource>().enabled = false;

			audio_source.PlayOneShot(Male1_Answer_Voice,0.3f);	
			Invoke("Wait_For_Start_Answer",3f);
		}
		
		
	}
	
	
	public void OnTriggerExit(Collider col){
		
		if(col.gameObject.tag == "Owner"){


			Start_Answer.SetActive(false);

			// Exit restores cam's sound even if the three-second Invoke has not fired yet, and
			// that Invoke still runs afterwards.
			cam.GetComponent<AudioSource>().enabled =true; 
		
			
		}
		
		
	}
	
	
	
	void Wait_For_Start_Answer(){

		Start_Answer.SetActive(false);
		Invoke("StartAnswer",4f);

		cam.GetComponent<AudioSource>().enabled =true; 
		
	}
	
	
	
	void StartAnswer(){
		
		Start_Answer.SetActive(false);
		
	}

}
