/*
 * Opens a pair of animated doors by setting their openDoor animator flag when an object tagged
 * Player enters this trigger. The doors are found by name at Start.
 */
using UnityEngine;

public class ShutterDoorScript : MonoBehaviour {

	public GameObject animdoorleft;
	public GameObject animdoorright;

	void Start () 
	{
		animdoorleft=GameObject.Find ("AnimDoorLeft");
		animdoorright=GameObject.Find ("AnimDoorRight");
	}
	

	void Update () 
	{
		
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag=="Player")
		{
			Debug.Log ("player opener");
			// Nothing here clears the flag, so the doors stay open once opened.
			animdoorleft.GetComponent<Animator> ().SetBool ("openDoor", true); 
			animdoorright.GetComponent<Animator> ().SetBool ("openDoor", true); 
		}
	}
}
