using UnityEngine;

public class robotbosskilled : MonoBehaviour {

	public bool ObjectiveCompletebool;
	public GameObject GP_canvasObj;
	public GameObject Particals;
	public GameObject SmookeParticals;
	public int levelno;
	/// <summary>
	/// Static, so every boss shares it; reset when the level unloads, as a boss may only start
	/// after the first dies.
	/// </summary>
	public static int Bosskilledcount;

	void Awake()
	{
		levelno = PlayerPrefs.GetInt ("Missons");
	}
	// Use this for initialization
	void Start () {
		GP_canvasObj = GameObject.Find ("GamePlayPanelCanvas");
	}
	
	// Update is called once per frame
	void Update () {
		// Requires an OponentRobotController on this same object.
		if ((GetComponent<OponentRobotController> ().OponentRobotHealth <= 0) && !ObjectiveCompletebool)
		{
			
			ObjectiveCompletebool = true;
			Bosskilledcount++;
			Globle.killrobots++;
			// Level 4 completes on the first boss kill, level 6 on the second, each after 4
			// seconds.
			if (levelno == 4) {
				if (Bosskilledcount == 1) {
					Invoke ("ObjectiveCompleteFun", 4f);
				}
			}
			if (levelno == 6) {
				if (Bosskilledcount ==2) {
					Invoke ("ObjectiveCompleteFun", 4f);
				}
			}
		}
	}


	public void ObjectiveCompleteFun()
	{  
		CancelInvoke ("ObjectiveCompleteFun");
		GP_canvasObj.GetComponent<GamePlayCanvasScript> ().ObjectiveCompletefun();

	}
	/// <summary>
	/// Cancels its own pending calls, then schedules completion 2 seconds later.
	/// </summary>
	public void level5()
	{
		CancelInvoke ("level5");
		Invoke ("ObjectiveCompleteFun", 2f);
	}
	public void level4()
	{
		CancelInvoke ("level4");
		Invoke ("ObjectiveCompleteFun", 2f);
	}
	void OnDestroy()
	{
		Bosskilledcount = 0;
	}
}
