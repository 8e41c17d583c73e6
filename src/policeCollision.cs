/*
 * Fails the objective when an object tagged "bullet" hits this collider. After two seconds it
 * calls the gameplay canvas's fail routine and writes gamefailsReason into the text on the fail
 * panel's second child.
 */
using UnityEngine;
using UnityEngine.UI;

public class policeCollision : MonoBehaviour {
	public GameObject GP_canvasObj;
	public string gamefailsReason;


	// Use this for initialization
	void Start () {
		gamefailsReason = " You killed your men !!";
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionEnter(Collision collision)
	{
		Debug.Log ("collision police ");
		if (collision.gameObject.tag == "bullet") {
			Debug.Log ("collision with bullets ");
			Invoke ("ObjectiveFailFun", 2f);
		}
	}
	public void ObjectiveFailFun()
	{
		// Extra bullet hits within the two-second delay queue more calls, and this clears them so
		// the fail runs once.
		CancelInvoke ("ObjectiveFailFun");
		GP_canvasObj.GetComponent<GamePlayCanvasScript> ().ObjectiveFailfun();
		GP_canvasObj.gameObject.transform.FindChild ("ObjectriveFailPanel").transform.
			GetChild (1).transform.GetComponent<Text> ().text = gamefailsReason;
	}
}
