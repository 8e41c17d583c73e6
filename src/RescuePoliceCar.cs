/*
 * Moves the object toward destinationPoint once startmoving is set. It also reports the objective
 * complete to the gameplay canvas two seconds after movement first begins. Touching a PolicePoint
 * trigger stops the free-run animation and deactivates the object.
 */
using UnityEngine;
public class RescuePoliceCar : MonoBehaviour {
	public bool startmoving ;
	public bool reachedDestination ;
	public bool ObjectiveCompletebool;


	public Vector3 finaldistination;
	public Transform destinationPoint;
	public float speed;
	public GameObject GP_canvasObj;
	void Start () 
	{
		GP_canvasObj = GameObject.Find("GamePlayPanelCanvas");
	}
	void Update () 
	{

		if(startmoving)
		{
			transform.position = Vector3.MoveTowards(transform.position, destinationPoint.position, speed * Time.deltaTime);
			transform.LookAt (destinationPoint.transform.position);

			if(!ObjectiveCompletebool)
			{
				// The flag set on the next line stops this from being rescheduled every frame, so
				// completion is timed from the start of movement, not from arrival.
				Invoke ("ObjectiveCompleteFun", 2.0f);
				ObjectiveCompletebool = true;
			}
		}

	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "PolicePoint") {
			GetComponent<Animator> ().SetBool ("setfreeRun", false);
			gameObject.SetActive (false);
			startmoving = false;
		}
	}
	public void ObjectiveCompleteFun()
	{
		CancelInvoke ("ObjectiveCompleteFun");
		Debug.Log ("complete");
		GP_canvasObj.GetComponent<GamePlayCanvasScript> ().ObjectiveCompletefun ();
	}
}
