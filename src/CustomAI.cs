using UnityEngine;

public class CustomAI : MonoBehaviour {
	
	public GameObject Player;
	public float DistanceFromPlayer;
	public float stopingDistance;
	public float runningDistance;
	public bool isStop;
	public bool foundPlayer;

	public int thisRank;
	public int playerRank;

	// Use this for initialization
	void Start () {

		// Overrides any Inspector value, so every start begins with the player not found.
		foundPlayer = false;

	}
	
	// Update is called once per frame
	void Update () {

	}

}
