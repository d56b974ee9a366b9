/*
 * Shows a question with Male1_Voice when a "StartText" collider enters. After five seconds it
 * swaps to the answer and its clip, and five seconds after that it clears, giving a ten-second
 * exchange.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class Dailogs_L10 : MonoBehaviour {
	
	
	public GameObject Start_Text;
	public GameObject Start_Answer;

	public AudioClip Male1_Voice;
	public AudioClip Male1_Answer_Voice;


	AudioSource audio_source;
	
	// Use this for initialization
	void Start () {



		Start_Text.SetActive(false);
		Start_Answer.SetActive(false);


	audio_source = GetComponent<AudioSource>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	
	public void OnTriggerEnter(Collider col){
		
		if(col.gameObject.tag == "StartText"){
			
			audio_source.PlayOneShot(Male1_Voice,0.3f);
			Start_Text.SetActive(true);
			
			print("working");
			
			Invoke("Wait_For_Start_Answer",5f);
		}
		
		
	}
	
	
	/// <summary>
	/// Exit stops sound and hides both objects, but scheduled Invoke calls still run, so the answer
	/// can reappear after leaving.
	/// </summary>
	public void OnTriggerExit(Collider col){
		
		if(col.gameObject.tag == "StartText"){
			
			audio_source.Stop();
			Start_Text.SetActive(false);
			Start_Answer.SetActive(false);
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
