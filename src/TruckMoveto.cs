/*
 * Drives the object toward destinationPoint and turns it to face the target on every frame the
 * player is within 20 units. It deactivates itself on touching a PolicePoint trigger.
 */
using UnityEngine;

public class TruckMoveto : MonoBehaviour {

	public bool startmoving ;
	public bool reachedDestination ;
	public Transform destinationPoint;
	public float DistancefromPlayer;
	public float speed;

	public Transform Player;
	void Start () 
	{
		
	}
	

	void Update () 
	{
		DistancefromPlayer = Vector3.Distance (Player.transform.position, transform.position);
		// startmoving is not checked here; nearness to the player alone gates movement, so the
		// truck stops whenever the player is farther than 20 units.
		if(DistancefromPlayer<=20)
		{
			transform.position = Vector3.MoveTowards(transform.position, destinationPoint.position, speed * Time.deltaTime);
			transform.LookAt (destinationPoint.transform.position);
		}

	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "PolicePoint") {
			gameObject.SetActive (false);
			startmoving = false;
		}
	}
}
