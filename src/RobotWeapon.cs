/*
 * Switches the player between aimed and unaimed modes. The two public methods move the
 * third-person camera in or out, toggle the gun, and swap the aim and fire buttons. While aiming,
 * Update copies the camera's local rotation onto this object every frame.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
public class RobotWeapon : MonoBehaviour {


	public GameObject Camera;
	public GameObject aimbtn;
	public GameObject unAimbtn;
	public GameObject fire;
	public GameObject Gun;

	public bool aim;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Both button checks only log a message and change no state.
		if(CrossPlatformInputManager.GetButtonDown ("Fire1"))
		{
			Debug.Log ("Fire1");
		}

		if(CrossPlatformInputManager.GetButtonDown ("AimLockCam"))
		{
			Debug.Log ("Fire1");
		}

		if(aim)
		{
			transform.localRotation=Camera.transform.localRotation;
		}
	}

	public void aimlockcam()
	{
		// Distance 2 while aiming, against 3 in unaimbtn mode; unaimunlockcam restores every value
		// set here.
		Camera.GetComponent<v3rdPersonCamera> ().currentState.maxDistance = 2;
		Camera.GetComponent<v3rdPersonCamera> ().overrideRight = true;
		Gun.SetActive (true);
		aim = true;
		aimbtn.SetActive (false);
		fire.SetActive (true);
	}
	public void unaimunlockcam()
	{
		Camera.GetComponent<v3rdPersonCamera> ().currentState.maxDistance = 3;
		Camera.GetComponent<v3rdPersonCamera> ().overrideRight = false;
		Gun.SetActive (false);
		aim = false;
		aimbtn.SetActive (true);
		fire.SetActive (false);
	}

}
