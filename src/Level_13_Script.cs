/*
 * Lets the player buy a new house. Entering a trigger tagged "Home" shows Store_BTN and
 * House_Store, and House_Store hides itself after 5 s via false_Text. House_2_OnClick swaps
 * Old_House for New_House, turns on Final_CAM and ends the level 5 s later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level_13_Script : MonoBehaviour {

    public GameObject Old_House;
    public GameObject New_House;
    public GameObject Final_CAM;

    public GameObject TotelMoneyGet;
    public GameObject Remain_Money;

    public GameObject House_Store;
    public GameObject Store;
    public GameObject Store_BTN;

    // Use this for initialization
    void Start ()
    {
        Old_House.SetActive(true);
        New_House.SetActive(false);
        Final_CAM.SetActive(false);

        // Invoke delays run on scaled time, so with timeScale 0 the 5 s timers would never fire.
        Time.timeScale = 1;

        House_Store.SetActive(false);
        Store_BTN.SetActive(false);

        Remain_Money.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
		
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Home")
        {
            House_Store.SetActive(true);
            Store_BTN.SetActive(true);
            // If the player leaves before 5 s, exit hides House_Store at once, and this timer
            // still fires later and hides it again.
            Invoke("false_Text", 5f);

        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Home")
        {
            House_Store.SetActive(false);
            Store_BTN.SetActive(false);
            
        }

    }

    void clear()
    {
        FindObjectOfType<Game_Play>().Cleared_Level();
    }

    public void House_2_OnClick()
    {
        Old_House.SetActive(false);
        New_House.SetActive(true);
        Final_CAM.SetActive(true);
        Store.SetActive(false);

        Remain_Money.SetActive(true);
        TotelMoneyGet.SetActive(false);

        Invoke("clear", 5f);


    }

    void false_Text()
    {
        House_Store.SetActive(false);
    }


}
