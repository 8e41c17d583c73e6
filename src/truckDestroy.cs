using UnityEngine;

public class truckDestroy : MonoBehaviour {
	public bool istruckDestroyed;
	public GameObject GP_canvasObj;

	// Use this for initialization
	void Start () {
		istruckDestroyed = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!istruckDestroyed) {
			
		}
	}

	/// <summary>
	/// GP_canvasObj must be set in the Inspector, because Start never looks it up.
	/// </summary>
	public void ObjectiveCompleteFun()
	{
		CancelInvoke ("ObjectiveCompleteFun");
		GP_canvasObj.GetComponent<GamePlayCanvasScript> ().ObjectiveCompletefun();
	}
}
