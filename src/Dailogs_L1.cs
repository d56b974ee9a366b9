/*
 * Runs up to three independent question-and-answer exchanges, keyed by the trigger tags
 * "StartText", "MiddleText" and "FinalText". Each entry plays Male1_Voice and shows that stage's
 * text. One Invoke then swaps in the stage's answer and its own clip, and a second Invoke clears
 * it. All stages share one AudioSource. For Start, entering at 0 s shows the answer at 5 s and
 * clears it at 12 s.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class Dailogs_L1 : MonoBehaviour {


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

		// Every text and answer object starts hidden, so nothing shows until a tagged collider
		// enters.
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



	public void OnTriggerEnter(Collider col){
		
		if(col.gameObject.tag == "StartText"){
			
			audio_source.PlayOneShot(Male1_Voice,0.3f);
			Start_Text.SetActive(true);
			
			print("working");
			
			Invoke("Wait_For_Start_Answer",5f);
		}
		
		
		
		
		if(col.gameObject.tag == "MiddleText"){
			
			audio_source.PlayOneShot(Male1_Voice,0.3f);
			Middle_Text.SetActive(true);
			
			print("working");
			
			Invoke("Wait_For_Middle_Answer",5f);
		}
		
		if(col.gameObject.tag == "FinalText"){
			
			audio_source.PlayOneShot(Male1_Voice,0.3f);
			Final_Text.SetActive(true);
			
			print("working");
			
			Invoke("Wait_For_Final_Answer",5f);
		}
		
		
	}


	/// <summary>
	/// Stop on the shared source silences whatever stage is playing, not only the one being exited,
	/// and Invoke calls already scheduled are not cancelled.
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



	void Wait_For_Start_Answer(){
		Start_Text.SetActive(false);
		Start_Answer.SetActive(true);
		audio_source.PlayOneShot(Male1_Answer_Voice,0.3f);	
		Invoke("StartAnswer",7f);

	}


	
	void StartAnswer(){
		audio_source.Stop();
		Start_Answer.SetActive(false);

	}

	void Wait_For_Middle_Answer(){
		audio_source.PlayOneShot(Male2_Answer_Voice,0.3f);	
		
		Middle_Text.SetActive(false);
		
		Middle_Answer.SetActive(true);
		Invoke("MiddleAnswer",5f);


		
	}
	
	
	
	void MiddleAnswer(){
		audio_source.Stop();
		Middle_Answer.SetActive(false);

	}



	/// <summary>
	/// The Final answer uses Male3_Answer_Voice and stays for six seconds, so it clears eleven
	/// seconds after the FinalText entry.
	/// </summary>
	void Wait_For_Final_Answer(){

		audio_source.PlayOneShot(Male3_Answer_Voice,0.3f);
		
		Final_Text.SetActive(false);
		
		Final_Answer.SetActive(true);
		Invoke("FinalAnswer",6f);
		
	}
	
	
	
	void FinalAnswer(){
		audio_source.Stop();
		Final_Answer.SetActive(false);


		      }

}
