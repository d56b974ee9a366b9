/*
 * Tracks three parking spots through trigger entries on this object. A Parking, Parking2 or
 * Parking3 tagged collider hides that spot's arrow, shows the shared ParkText, and schedules a
 * matching method five seconds later that hides the text and removes that spot's trigger and
 * minimap item. Job and Jobb switch on the second and third spot's trigger, minimap item and
 * arrow, so each later spot only appears once its job tag is reached.
 */
using UnityEngine;

public class LastPArking : MonoBehaviour {

    public GameObject Park_Arrow;
    public GameObject Park_Arrow2;
    public GameObject Park_Arrow3;

    public GameObject ParkText;


    public GameObject parktrig;
    public GameObject parktrig2;
    public GameObject parktrig3;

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
            // Invoke finds the method by its string name, so renaming off without editing this
            // string stops the cleanup.
            Invoke("off", 5f);
            
        }

        if (col.gameObject.tag == "Parking2")
        {
            Park_Arrow2.SetActive(false);
            ParkText.SetActive(true);
            Invoke("off_Next", 5f);
        }

        if (col.gameObject.tag == "Parking3")
        {
            Park_Arrow3.SetActive(false);
            ParkText.SetActive(true);
            Invoke("off_Last", 5f);
        }



        if (col.gameObject.tag == "Job")
        {

            parktrig2.GetComponent<bl_MiniMapItem>().enabled = true;
            parktrig2.SetActive(true);
            Park_Arrow2.SetActive(true);

        }

        if (col.gameObject.tag == "Jobb")
        {
            parktrig3.GetComponent<bl_MiniMapItem>().enabled = true;
            parktrig3.SetActive(true);
            Park_Arrow3.SetActive(true);
        }

        if (col.gameObject.tag == "Jobbb")
        {
            
        }

    }

    /// <summary>
    /// ParkText is one object shared by all three timers, so whichever timer fires first hides it,
    /// even if another spot was reached since.
    /// </summary>
    void off()
    {

        ParkText.SetActive(false);
        parktrig.SetActive(false);
        parktrig.GetComponent<bl_MiniMapItem>().DestroyItem(true);
    }

    void off_Next()
    {

        ParkText.SetActive(false);
        parktrig2.SetActive(false);
        parktrig2.GetComponent<bl_MiniMapItem>().DestroyItem(true);
    }

    void off_Last()
    {

        ParkText.SetActive(false);
        parktrig3.SetActive(false);
        parktrig3.GetComponent<bl_MiniMapItem>().DestroyItem(true);
    }
}
