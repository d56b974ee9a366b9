/*
 * Tags "StartText", "MiddleText" and "FinalText" each trigger Male1_Voice with their own text.
 * After eight seconds an Invoke replaces that text with the stage's answer and clip. A further
 * Invoke clears the answer after three, four or five seconds for Start, Middle and Final. All
 * stages share one AudioSource but otherwise run independently.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class Dailogs_L11 : MonoBehaviour {

	public GameObject Start_Text;
	public GameObject Middle_Text;
	public GameObject Final_Text;
	
	public GameObject Start_Answer;
	public GameObject Middle_Answer;
	public GameObject Final_Answer;
	
	
	public AudioClip Male1_Voice;
	public AudioClip Male1_Answer_Voice;
	public AudioClip Male2_Answer_Voice;
	public AudioClip Male3_Answer_Voice;
	
	
	AudioSource audio_source;

	// Use this for initialization
	void Start () {

		Start_Text.SetActive(false);
		Start_Answer.SetActive(false);
		
		Middle_Text.SetActive(false);
		Middle_Answer.SetActive(false);
		
		Final_Text.SetActive(false);
		Final_Answer.SetActive(false);
		
		
		audio_source = GetComponent<AudioSource>();
		
	}

	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// The three checks are separate ifs, but a collider has one tag, so each entry starts at most
	/// one stage.
	/// </summary>
	public void OnTriggerEnter(Collider col){
		
		if(col.gameObject.tag == "StartText"){
			
			audio_source.PlayOneShot(Male1_Voice,0.3f);
			Start_Text.SetActive(true);
			
			print("working");
			
			Invoke("Wait_For_Start_Answer",8f);
		}
		
		
		
		
		if(col.gameObject.tag == "MiddleText"){
			
			audio_source.PlayOneShot(Male1_Voice,0.3f);
			Middle_Text.SetActive(true);
			
			print("working");
			
			Invoke("Wait_For_Middle_Answer",8f);
		}
		
		if(col.gameObject.tag == "FinalText"){
			
			audio_source.PlayOneShot(Male1_Voice,0.3f);
			Final_Text.SetActive(true);
			
			print("working");
			
			Invoke("Wait_For_Final_Answer",8f);
		}
		
		
	}
	
	
	/// <summary>
	/// Stopping the shared source cuts audio for every stage, and pending Invoke calls still fire,
	/// so an answer can show after the collider has left.
	/// </summary>
	public void OnTriggerExit(Collider col){
		
		if(col.gameObject.tag == "StartText"){
			
			audio_source.Stop();
			Start_Text.SetActive(false);
			
			
			
			Start_Answer.SetActive(false);
			
		}
		
		
		if(col.gameObject.tag == "MiddleText"){
			
			audio_source.Stop();
			Middle_Text.SetActive(false);
			
			
			
			Middle_Answer.SetActive(false);
			
		}
		
		
		
		if(col.gameObject.tag == "FinalText"){
			
			audio_source.Stop();
			Final_Text.SetActive(false);
			
			
			Final_Answer.SetActive(false);
			
		}
		
		
	}
	
	
	
	/// <summary>
	/// Timeline for Start: enter at 0 s, answer at 8 s, cleared at 11 s.
	/// </summary>
	void Wait_For_Start_Answer(){
		Start_Text.SetActive(false);
		Start_Answer.SetActive(true);
		audio_source.PlayOneShot(Male1_Answer_Voice,0.3f);	
		Invoke("StartAnswer",3f);
		
	}
	
	
	
	void StartAnswer(){
		audio_source.Stop();
		Start_Answer.SetActive(false);
		
	}
	
	void Wait_For_Middle_Answer(){
		audio_source.PlayOneShot(Male2_Answer_Voice,0.3f);	
		
		Middle_Text.SetActive(false);
		
		Middle_Answer.SetActive(true);
		Invoke("MiddleAnswer",4f);
		
		
		
	}
	
	
	
	void MiddleAnswer(){
		audio_source.Stop();
		Middle_Answer.SetActive(false);
		
	}
	
	
	
	/// <summary>
	/// Final runs longest: answer at 8 s, cleared at 13 s after entry.
	/// </summary>
	void Wait_For_Final_Answer(){
		
		audio_source.PlayOneShot(Male3_Answer_Voice,0.3f);
		
		Final_Text.SetActive(false);
		
		Final_Answer.SetActive(true);
		Invoke("FinalAnswer",5f);
		
	}
	
	
	
	void FinalAnswer(){
		audio_source.Stop();
		Final_Answer.SetActive(false);
		
		
	}

}
