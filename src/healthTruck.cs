/*
 * Tracks a truck's health, lowering it by BulletDamage on each collision with an object tagged
 * "Bullet". Once health reaches zero, Update hides the truck, spawns GunWreakCar at its position
 * and rotation, and counts the kill. On some mission numbers it then schedules the gameplay
 * canvas's objective-complete call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class healthTruck : MonoBehaviour {

	public bool ObjectiveCompletebool;
	public float TruckHealth;
	public float BulletDamage;
	public bool truckdead;
	public GameObject GunWreakCar;
	/// <summary>
	/// Static, so kills add up across every truck; each truck zeroes it in Start.
	/// </summary>
	public static int Buskilledcount;
	public int levelno;
	public GameObject GP_canvasObj;
	// Use this for initialization
	void Start () {
		levelno = PlayerPrefs.GetInt ("Missons");
		GP_canvasObj = GameObject.Find ("GamePlayPanelCanvas");
		ObjectiveCompletebool = false;
		Buskilledcount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// With health 100 and damage 25, the fourth bullet brings health to 0. The next frame runs
		// this block once, and ObjectiveCompletebool stops it from repeating.
		if (TruckHealth <= 0 && !ObjectiveCompletebool) {

			gameObject.SetActive (false);
			Instantiate (GunWreakCar, this.gameObject.transform.position, this.gameObject.transform.rotation);
            Globle.killrobots++;
			Buskilledcount++;
			ObjectiveCompletebool = true;
			// Mission 0 completes on the first truck kill, while mission 8 completes only when the
			// second truck dies.
			if (levelno == 0) {
				if (Buskilledcount == 1) {
					Invoke ("ObjectiveCompleteFun", 3f);
				}
			}
			if (levelno == 8) {
				if (Buskilledcount == 2) {
					Invoke ("ObjectiveCompleteFun", 3f);
				}
			}

		}

	}

	void OnCollisionEnter(Collision collision)
	{
		Debug.Log ("Oncollision");

		if (collision.gameObject.tag == "Bullet") {
			TruckHealth -= BulletDamage;
		}
	}

	public void ObjectiveCompleteFun()
	{
		CancelInvoke ("ObjectiveCompleteFun");
		GP_canvasObj.GetComponent<GamePlayCanvasScript> ().ObjectiveCompletefun();

	}
}
