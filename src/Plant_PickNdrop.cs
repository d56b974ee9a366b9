/*
 * Runs a pick-up-and-drop task: entering "Plant" and "Drop" trigger zones shows the matching
 * buttons, Pick_OnClick swaps the standing plant for the carried one, and Drop_OnClick places it,
 * switches cameras and clears the level after seven seconds. The drop button can appear only after
 * picking, because Plant_Hide is first activated there.
 */
using UnityEngine;
using UnityEngine.UI;

public class Plant_PickNdrop : MonoBehaviour
{

    public GameObject Cam,PickButton,Drop_Button,Plant_Show;
    public GameObject Plant_Hide, Drop_Plant, DropCamera,Working_MEn;
    public GameObject Player,Drop_Trig,Pick_Tri;

    // Use this for initialization
    void Start()
    {
        Plant_Show.SetActive(true);
        Plant_Hide.SetActive(false);
        DropCamera.SetActive(false);
        Working_MEn.SetActive(false);
        // Walking uses CharacterAnimation, and carrying uses CharacterAnimation1; Pick_OnClick
        // reverses these two flags.
        gameObject.GetComponent<CharacterAnimation1>().enabled = false; 
        gameObject.GetComponent<CharacterAnimation>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnTriggerEnter(Collider col)
    {
		if (col.gameObject.tag == "Plant") 
		{
			PickButton.SetActive (true);
			Drop_Trig.SetActive (true);

			Pick_Tri.GetComponent<bl_MiniMapItem> ().DestroyItem (true); // destroy minimap icon
		}
		// The drop button shows only while the plant is carried.
		if (col.gameObject.tag == "Drop" && Plant_Hide.activeSelf) 
		{
			Drop_Button.SetActive (true);
			Drop_Trig.GetComponent<bl_MiniMapItem> ().DestroyItem (true);
		}

    }
    public void OnTriggerExit(Collider col)
    {
		if (col.gameObject.tag == "Plant") 
		{
			PickButton.SetActive (false);
		}
		if (col.gameObject.tag == "Drop") 
		{
			Drop_Button.SetActive (false);
			// Leaving the drop zone also turns off the pick camera, even if the three-second done
			// timer has not yet fired.
			Cam.SetActive (false);
		}
    }
    public void Pick_OnClick()
    {
        Cam.SetActive(true);
        PickButton.SetActive(false);
        Pick_Tri.SetActive(false);

        Plant_Show.SetActive(false);
        Plant_Hide.SetActive(true);
        gameObject.GetComponent<CharacterAnimation1>().enabled = true;
        gameObject.GetComponent<CharacterAnimation>().enabled = false;
        // The method name is passed as a string, so renaming done stops Cam from being switched
        // off.
        Invoke("done", 3);
    }
    public void Drop_OnClick()
    {
        Drop_Plant.SetActive(true);
        Plant_Hide.SetActive(false);
        DropCamera.SetActive(true);
        Working_MEn.SetActive(true);
        Player.SetActive(false);
        Invoke("Wait_Over", 7);
        Drop_Button.SetActive(false);
    }
    void Wait_Over()
    {
        // This runs seven seconds after the drop, so the drop cutscene can play before the level
        // ends.
        FindObjectOfType<Game_Play>().Cleared_Level();
    }
    void done()
    {
        Cam.SetActive(false);
    }
}
