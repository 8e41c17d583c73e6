/*
 * When an object tagged "Player" enters the trigger, every hostage in Hostages gets its free and
 * run animator flags set and is told to start moving. The trigger's second child is then hidden.
 */
using UnityEngine;

public class hostageTrigger : MonoBehaviour {

	public GameObject[] Hostages;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag.Equals ("Player")) {

			var i = 0;
			while (i < Hostages.Length) {
				Hostages [i].GetComponent<Animator> ().SetBool ("setfree", true);
				Hostages [i].GetComponent<Animator> ().SetBool ("setfreeRun", true);
		
				Hostages [i].GetComponent<HostageScript> ().startmoving = true;
				i++;
			}
			transform.GetChild (1).transform.gameObject.SetActive (false);
		}

	}

}
