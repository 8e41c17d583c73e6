using UnityEngine;

 

public class disposeScript : MonoBehaviour {


	public GameObject DisposalBatteryRobot;
	public GameObject disposeBtn;

	public GameObject DisposePlace;
	public GameObject DisposeBatteryCar;
	public GameObject otherbattry;

	// Use this for initialization
	void Start () {
		
		// The carried battery is the first child of the object named SoulBot_V01:Hips:Hips. If
		// that object is missing when Start runs, Find returns null and this line throws.
		DisposalBatteryRobot = GameObject.Find ("SoulBot_V01:Hips:Hips").transform.GetChild (0).gameObject;

	}
	
	// Update is called once per frame
	void Update () {
	}
	//this function is used when destroyed car parts is in Dispose tag. 
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Disposal") 
		{
			otherbattry = other.gameObject;
			// The hit object stays visible for half a second, then it is hidden and the carried
			// battery is shown.
			Invoke ("otherbettryoff", 0.5f);
		}
	}
	void otherbettryoff()
	{
		otherbattry.gameObject.SetActive(false);
		DisposalBatteryRobot.gameObject.SetActive (true);
	}
	void batteryoff()
	{
		DisposalBatteryRobot.gameObject.SetActive (false);
	}


	//this functions will enable the dispose button when player collides dispose place 
	void OnTriggerEnter(Collider other)
	{
		// The button only appears while the robot is holding a battery.
		if (other.gameObject.tag == "DisposePlace" && DisposalBatteryRobot.activeSelf)
		{
			disposeBtn.gameObject.SetActive(true);
            DisposePlace = other.gameObject;
			// Assumes the parent of the dispose place has a third child (index 2) carrying
			// disposingObject, which InvokeDispose needs.
			DisposeBatteryCar = DisposePlace.transform.parent.transform.GetChild (2).gameObject;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "DisposePlace")
		{
			disposeBtn.gameObject.SetActive(false);
		}
	}

	//this function is to dispose the robot 
	public void OndropBtndown()
	{
		disposeBtn.gameObject.SetActive(false);
		// The place is hidden so it cannot show the button again.
		DisposePlace.gameObject.SetActive (false);

		DisposalBatteryRobot.SetActive(false);
		DisposeBatteryCar.SetActive(true);
		// Shrinking starts half a second after the drop.
		Invoke ("InvokeDispose",0.5f);
	}

	//this is used for disable dispose button
	public void OndropBtnup()
	{
		disposeBtn.gameObject.SetActive(false);
	}

	public void InvokeDispose()
	{
		DisposeBatteryCar.GetComponent<disposingObject>().disposeBool = true;
	}
}
