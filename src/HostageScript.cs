using UnityEngine;
public class HostageScript : MonoBehaviour {

	public bool startmoving;
	public bool reachedDestination;
	public Vector3 finaldistination;
	public Transform destinationPoint;
	public float speed;
	/// <summary>
	/// Static, so the count is shared by all hostages; each hostage zeroes it in Start.
	/// </summary>
	public static int HostagesCount;
	public int TotalHosatge;
	public GameObject PoliceCar;
	
	// Use this for initialization
	void Start () {
		HostagesCount = 0;
	}
	
	// Update is called once per frame
	void Update () {

		if(startmoving){
			
			transform.position = Vector3.MoveTowards(transform.position, destinationPoint.position, speed * Time.deltaTime);   	
			transform.LookAt (destinationPoint.transform.position);
			
		}
		
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag =="PolicePoint"){
			HostagesCount++;
			GetComponent<Animator>().SetBool("setfreeRun",false);
			// Deactivating stops Update, so the hostage stops moving.
			this.gameObject.SetActive(false);
			startmoving = false;
			// Each hostage compares against its own TotalHosatge.
			if(HostagesCount >= TotalHosatge){
			PoliceCar.GetComponent<RescuePoliceCar>().startmoving = true;
			
			}
		}
		
	}
}
