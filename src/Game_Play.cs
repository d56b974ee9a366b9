/*
 * Runs a level's in-game flow. Controls stay hidden behind an intro panel for 3.5 seconds. The
 * clear, fail and pause handlers freeze time with timeScale 0 and call into AdsCallerManager.
 * Clearing stores 1 in PlayerPrefs under the active scene's name, which GUI_Panel reads to unlock
 * levels.
 */
using UnityEngine;

using UnityEngine.SceneManagement;



public class Game_Play : MonoBehaviour {

	public GameObject Paused;
	public GameObject Cleared;
	public GameObject Failed;
	public GameObject Start_game;
	public GameObject MiniMap;
	public GameObject[] Controls;


	// Use this for initialization
	void Start () {
	
		
		// The reset is needed because a restart or next-level load keeps the zero timeScale left
		// by Cleared_Level or Failed_Level.
		Time.timeScale = 1f;



		for(int a = 0; a<Controls.Length; a++){
			
			Controls[a].SetActive(false);
			
			
		}

		Start_game.SetActive(true);

		Invoke("GameON",3.5f);


	}
	
	// Update is called once per frame
	void Update () {
	
	}




	public void Cleared_Level () {

		Time.timeScale = 0f;
		Cleared.SetActive(true);
		PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 1 );
		MiniMap.SetActive(false);
		AdsCallerManager.Instance.LevelCompleteAdCall ();

	}


	public void Failed_Level () {
		Time.timeScale = 0f;
		Failed.SetActive(true);
		MiniMap.SetActive(false);
		
		AdsCallerManager.Instance.LevelFailedAdCall ();
	}

	public void Next (){

		// Expects the levels to sit in consecutive build indices.
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);

	}


	public void Menubutton(){

		SceneManager.LoadScene(0, LoadSceneMode.Single);

	}



	public void Restart (){
		
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex, LoadSceneMode.Single);



	}




	void GameON(){

		for(int a = 0; a<Controls.Length; a++){
			
			Controls[a].SetActive(true);
			Start_game.SetActive(false);

		}


	}

	public void Pause_OnClick(){

		Paused.SetActive(true);
		MiniMap.SetActive(false);
		Time.timeScale = 0f;
		AdsCallerManager.Instance.PauseAdCall ();
	}


	public void Resume_OnClick(){

		Paused.SetActive(false);
		MiniMap.SetActive(true);
		Time.timeScale = 1f;
	}

}
