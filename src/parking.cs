/*
 * Single-spot variant: entering a Parking-tagged trigger hides the arrow and shows ParkText, and
 * off runs four seconds later to hide the text and deactivate parktrig, without touching any
 * minimap item.
 */
using UnityEngine;

public class parking : MonoBehaviour {

    public GameObject Park_Arrow;

    public GameObject ParkText;


    public GameObject parktrig;

    void Start () {

        Park_Arrow.SetActive(true);
        ParkText.SetActive(false);
    }

    // Update is called once per frame
    void Update () {

    }

    public void OnTriggerEnter(Collider col)
    {

       if(col.gameObject.tag == "Parking")
        {
            Park_Arrow.SetActive(false);
            ParkText.SetActive(true);
            Invoke("off", 4f);
            
        }


    }

    void off()
    {

        ParkText.SetActive(false);
        parktrig.SetActive(false);
    }

}
