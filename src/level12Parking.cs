/*
 * Runs the same three-spot parking chain, with Drop and Drop2 opening the second and third spots
 * and a Partical object shown while parked. Entering a Parking tag hides its arrow, shows ParkText
 * and Partical, and schedules that spot's off method five seconds later. Leaving the trigger
 * restores the arrow and hides text and particles. off, off_Next and off_Last deactivate the
 * trigger, remove its minimap item and hide the arrow.
 */
using UnityEngine;

public class level12Parking : MonoBehaviour {
    public GameObject Park_Arrow;
    public GameObject Park_Arrow2;
    public GameObject Park_Arrow3;
    public GameObject ParkText;
    public GameObject Partical;

    public GameObject parktrig;
    public GameObject parktrig2;
    public GameObject parktrig3;

    void Start ()
    {

        Park_Arrow.SetActive(true);
        ParkText.SetActive(false);
        Partical.SetActive(false);


    }
	
	// Update is called once per frame
	void Update () {

	}

    public void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Parking")
        {
            Park_Arrow.SetActive(false);
            ParkText.SetActive(true);
            Invoke("off", 5f);
            Partical.SetActive(true);
        }

        if (col.gameObject.tag == "Parking2")
        {
            Park_Arrow2.SetActive(false);
            ParkText.SetActive(true);
            Invoke("off_Next", 5f);
            Partical.SetActive(true);
        }

        if (col.gameObject.tag == "Parking3")
        {
            Park_Arrow3.SetActive(false);
            ParkText.SetActive(true);
            Invoke("off_Last", 5f);
            Partical.SetActive(true);
        }

        if (col.gameObject.tag == "Drop")
        {
            parktrig2.GetComponent<bl_MiniMapItem>().enabled = true;
            parktrig2.SetActive(true);
            Park_Arrow2.SetActive(true);

            print("abcccccccccccccccccc");

        }

        if (col.gameObject.tag == "Drop2")
        {
            parktrig3.GetComponent<bl_MiniMapItem>().enabled = true;
            parktrig3.SetActive(true);
            Park_Arrow3.SetActive(true);
        }

        if (col.gameObject.tag == "Drop3")
        {

        }


    }

    /// <summary>
    /// Exit does not cancel the pending Invoke, so leaving within five seconds still runs the off
    /// method later, removing the trigger and hiding the arrow this handler just restored.
    /// </summary>
    public void OnTriggerExit(Collider col)
    {

        if (col.gameObject.tag == "Parking")
        {
            Park_Arrow.SetActive(true);
            ParkText.SetActive(false);
            Partical.SetActive(false);
        }

        if (col.gameObject.tag == "Parking2")
        {
            Park_Arrow2.SetActive(true);
            ParkText.SetActive(false);
            Partical.SetActive(false);
        }

        if (col.gameObject.tag == "Parking3")
        {
            Park_Arrow3.SetActive(true);
            ParkText.SetActive(false);
            Partical.SetActive(false);
        }

        if (col.gameObject.tag == "Drop")
        {

        }

        if (col.gameObject.tag == "Drop2")
        {

        }

        if (col.gameObject.tag == "Drop3")
        {

        }


    }

    /// <summary>
    /// Unlike the other parking script, these also hide the arrow, so an arrow restored by
    /// OnTriggerExit is switched off again when the delay ends; Partical is not touched here.
    /// </summary>
    void off()
    {

        ParkText.SetActive(false);
        parktrig.SetActive(false);
        parktrig.GetComponent<bl_MiniMapItem>().DestroyItem(true);
        Park_Arrow.SetActive(false);
    }

    void off_Next()
    {

        ParkText.SetActive(false);
        parktrig2.SetActive(false);
        parktrig2.GetComponent<bl_MiniMapItem>().DestroyItem(true);
        Park_Arrow2.SetActive(false);
    }

    void off_Last()
    {

        ParkText.SetActive(false);
        parktrig3.SetActive(false);
        parktrig3.GetComponent<bl_MiniMapItem>().DestroyItem(true);
        Park_Arrow3.SetActive(false);
    }
}
