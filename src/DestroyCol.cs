/*
 * Destroys the object in Destroyy when a "Player"-tagged collider enters.
 */
using UnityEngine;


public class DestroyCol : MonoBehaviour {
	public GameObject Destroyy;


	public void OnTriggerEnter(Collider obj){

		if(obj.gameObject.tag == "Player"){

			Destroy(Destroyy.gameObject);
		
		}


	}
}
