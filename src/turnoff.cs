using UnityEngine;

public class turnoff : MonoBehaviour {
	public GameObject items;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag.Equals ("Player")) {
			// Items must be assigned in the Inspector. Entering again just disables it again.
			items.gameObject.SetActive (false);
		}

	}
}
