using UnityEngine;

public class disposingObject : MonoBehaviour {

	public GameObject Car;
	public bool disposeBool;
	public bool outofparent;
	public Vector3 scale;
	public float shrinkingSpeed;
	public  GameObject GP_canvasObj;
	/// <summary>
	/// Shared by every instance; reset when the level unloads, as the cars only start on their drop.
	/// </summary>
	public static int Disposecount;
	public bool ObjectiveCompletebool;
	public bool isshrinked;
	public int levelno;

	void Awake()
	{
		
	}

	// Use this for initialization
	void Start () {
		outofparent = false;
		// Detach first, then parent Car under this object, so the lerps below work in this
		// object's local space.
		transform.SetParent(null);
		Car.transform.SetParent (this.transform);
		GP_canvasObj = GameObject.Find ("GamePlayPanelCanvas");
		levelno = PlayerPrefs.GetInt ("Missons");
	}
	
	// Update is called once per frame
	void Update () {
		if (disposeBool) {
			Car.transform.localScale = Vector3.Lerp (Car.transform.localScale,scale,Time.deltaTime*shrinkingSpeed);
			Car.transform.localPosition = Vector3.Lerp(Car.transform.localPosition,scale,Time.deltaTime*shrinkingSpeed);
			// Queued every frame until the first one fires, which cancels the queued repeats.
			if (!isshrinked && !ObjectiveCompletebool)
				Invoke ("InvokeTagChange", 1.5f);
		}
		// Unity's Vector3 == is approximate, so the Lerp, which never quite arrives, still ends up
		// counting as reached.
		if (scale == Car.transform.localScale) {
			disposeBool = false;
		}
		// The flag makes each object count only once.
		if (!ObjectiveCompletebool) {
			if (isshrinked == true) {
				Disposecount++;
				Globle.killrobots++;
				ObjectiveCompletebool = true;
				isshrinked = false;
				Debug.Log ("isshrinked");
				// Level 3 completes on the first disposal, level 5 on the second.
				if (levelno == 3) {
					if (Disposecount == 1) {
						Invoke ("ObjectiveCompleteFun", 2f);
					}
				}
				if (levelno == 5) {
					if (Disposecount ==2) {
						Debug.Log ("done 2");
						Invoke ("ObjectiveCompleteFun", 1f);
					}
				}
			}
		}

	}


	public void InvokeTagChange()
	{
		CancelInvoke ("InvokeTagChange");

		// The "Disposal" tag is what disposeScript.OnCollisionEnter looks for.
		this.gameObject.tag = "Disposal";
		this.gameObject.AddComponent<Rigidbody>();

		isshrinked = true;
       
	}
	public void ObjectiveCompleteFun()
	{
		CancelInvoke ("ObjectiveCompleteFun");
		Debug.Log ("complete");

		GP_canvasObj.GetComponent<GamePlayCanvasScript> ().ObjectiveCompletefun();

	}
	void OnDestroy()
	{
		Disposecount = 0;
	}
}
