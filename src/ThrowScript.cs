/*
 * Launches this rigidbody on Start with an upward velocity plus a large push along the player's
 * forward direction. It then deactivates the object after four seconds.
 */
using UnityEngine;

public class ThrowScript : MonoBehaviour {
	public float speed ;

	public Transform Player;
	public GameObject pCamera;
	void Start () 
	{
		// Each lookup runs only when the field is unset and a match exists, so an Inspector value
		// is kept.
		if (Player == null && GameObject.FindGameObjectWithTag ("Player"))
			Player = GameObject.FindGameObjectWithTag ("Player").transform;
		if (pCamera == null && GameObject.Find ("PlayerCamera"))
			pCamera = GameObject.Find ("PlayerCamera");

		GetComponent<Rigidbody>().useGravity = true;
		GetComponent<Rigidbody>().isKinematic=false; 
		GetComponent<Rigidbody> ().velocity = transform.up*speed;
		// Player must be set by now, either in the Inspector or by the lookup above.
		GetComponent<Rigidbody> ().AddForce (Player.transform.forward * speed*5000);


		Invoke ("invokeDestroy", 4);
	}


	void Update () 
	{
	}
	public void invokeDestroy()
	{
		gameObject.SetActive (false);
	}
}
