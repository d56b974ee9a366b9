using UnityEngine;

public class Rotate : MonoBehaviour {

	public GameObject Object;
	public Vector3 offset;
	public float speed = 2.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is degrees per second, so 2 takes 180 seconds per orbit.
		transform.RotateAround (Object.transform.position, offset, Time.deltaTime * speed);

	}
}
