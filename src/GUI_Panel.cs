/*
 * Drives the level-select menu. Buttons unlock from PlayerPrefs flags, and a chosen level loads
 * five seconds after Loading is called. Exit, rating and sound toggles are also handled here.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;


public class GUI_Panel : MonoBehaviour {


	public Button[] Levels;
	private int Levels_Counter;



	public GameObject Play_Level;
	public GameObject Exit;




	public string[] Getting_Levels;



	public GameObject[] sounds;



	// Use this for initialization
	void Start () {


		// Resetting the time scale matters because Game_Play leaves it at 0 when a level ends or
		// pauses, and Invoke would never fire at zero.
		Time.timeScale = 1f;
		

		Getting_Levels = new string[14];
		
		for(int a = 0; a< Getting_Levels.Length; a++){
			
			Getting_Levels[a] = "Level_"+(a+1);
			
			
		}


		Play_Level.SetActive(false);


	}
	
	// Update is called once per frame
	void Update () {
	

		for(int a = 0; a< Getting_Levels.Length; a++){
			
			// GetInt returns 0 for an unset key, so a level stays locked until
			// Game_Play.Cleared_Level stores 1 under a scene named like "Level_3". Levels needs at
			// least 14 entries.
			if(PlayerPrefs.GetInt(Getting_Levels[a]).Equals(1)){
				
				Levels[a].interactable =true;
				
				
				
			}else{
				Levels[a].interactable =false;
				
			}
			
			
			
		}


	}



	public void LevelsOnClick(int LevelsCount){
		
		Play_Level.SetActive(true);

		Levels_Counter = LevelsCount;

	}


	public void Loading(){

		Invoke("PlayButton",5f);
		
		AdsCallerManager.Instance.LoadAdCall ();

	}





	public void PlayButton(){

		// Build index 0 is the scene Game_Play.Menubutton returns to, so LevelsOnClick(0) loads
		// scene 1.
		SceneManager.LoadScene(Levels_Counter+1);

	}


	public void Yes_Exit (){
		
		Application.Quit();
		
	}




	public void Exit_OnClick(){
		
		Exit.SetActive(true);

		AdsCallerManager.Instance.LevelCompleteAdCall ();
	}






	public void Rate_US(){

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.gardensim");
	}


	public void soundon(){
		AudioListener.volume=1;
		sounds[0].SetActive(true);
		sounds[1].SetActive(false);
	}
	
	public void soundoff(){
		AudioListener.volume=0;
		sounds[0].SetActive(false);
		sounds[1].SetActive(true);
	}

	
}
