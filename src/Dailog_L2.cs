/*
 * Plays a two-line spoken exchange when a collider tagged "StartText" enters this object's
 * trigger. The question text and its voice appear at once, the answer replaces them after three
 * seconds, and the answer clears four seconds later. Each step is scheduled by a string-named
 * Invoke, so renaming a method silently breaks the chain.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class Dailog_L2 : MonoBehaviour {
	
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
		
		if(col.gameObject.tag == "StartText"){
			
			audio_source.PlayOneShot(Male1_Voice,0.3f);
			Start_Text.SetActive(true);
			
			print("working");
			
			Invoke("Wait_For_Start_Answer",3f);
		}
		
		
	}
	
	
	/// <summary>
	/// Leaving hides only the question and does not cancel the scheduled Invoke, so the answer
	/// still appears on time.
	/// </summary>
	public void OnTriggerExit(Collider col){
		
		if(col.gameObject.tag == "StartText"){
			
			Start_Text.SetActive(false);
			
		}
		
		
	}
	
	
	
	void Wait_For_Start_Answer(){
		Start_Text.SetActive(false);
		Start_Answer.SetActive(true);
		audio_source.PlayOneShot(Male1_Answer_Voice,0.3f);	
		Invoke("StartAnswer",4f);
		
	}
	
	
	
	void StartAnswer(){
		audio_source.Stop();
		Start_Answer.SetActive(false);
		
	}

}
