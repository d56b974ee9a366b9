/*
 * Plays a question-and-answer exchange on a "MiddleText" trigger. The question line and voice show
 * at once, the answer replaces them after six seconds, and it clears five seconds later.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class convo_StoreMen : MonoBehaviour {
	
	public GameObject Start_Text;
	public GameObject Start_Answer;

	public AudioClip Male1_Voice;
	public AudioClip Male1_Answer_Voice;


	AudioSource audio_source;
		
	// Use this for initialization
	void Start () {

		audio_source = GetComponent<AudioSource>();
		Start_Text.SetActive(false);
		Start_Answer.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void OnTriggerEnter(Collider col){
		
		if(col.gameObject.tag == "MiddleText"){
			
			audio_source.PlayOneShot(Male1_Voice,0.3f);
			Start_Text.SetActive(true);
			
			print("working");
			
			// The string must match Wait_For_Start_Answer exactly, because Invoke finds the method
			// by name.
			Invoke("Wait_For_Start_Answer",6f);
		}
		
		
	}


	/// <summary>
	/// Leaving hides only the question; audio keeps playing and the scheduled answer still appears.
	/// </summary>
	public void OnTriggerExit(Collider col){
		
		if(col.gameObject.tag == "MiddleText"){
			
			Start_Text.SetActive(false);
			
		}
		
		
	}



	void Wait_For_Start_Answer(){
		Start_Text.SetActive(false);
		Start_Answer.SetActive(true);
		audio_source.PlayOneShot(Male1_Answer_Voice,0.3f);	
		Invoke("StartAnswer",5f);

	}


	
	void StartAnswer(){
		audio_source.Stop();
		Start_Answer.SetActive(false);

	}

}
