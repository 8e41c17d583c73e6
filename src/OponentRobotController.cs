/*
 * Runs an enemy robot: while AILook has a target, it turns on the animator's shoot flag and starts
 * a coroutine that fires the WeaponController's current weapon until the target is lost.
 * Collisions with Bullet-tagged objects subtract BulletDamage from health. At zero or below, the
 * robot plays its death animation, and half a second later DeadBoss deactivates it.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Characters.ThirdPerson;
using HWRWeaponSystem;

public class OponentRobotController : MonoBehaviour {

	//Animator
	public Animator anim;

	public float rspeed;
	public float movingspeed;
	//<<----weapon---->//
	public bool isShoot;
	public bool isdead;
	public bool ishit;
	public bool isdisabled;

	public AILook Ailook;
	public WeaponController weaponControl;

	public GameObject PlayerRobot;

	public GameObject Particals;
	public GameObject SmookeParticals;
	public ParticleSystem ringParticles;
	public float OponentRobotHealth;
	public float BulletDamage;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		Ailook = GetComponent<AILook> ();
		PlayerRobot = GameObject.Find ("3rdPersonController");
	}
	
	// Update is called once per frame
	void Update () {
		if (OponentRobotHealth <= 0 && !isdisabled)
		{
			// isdisabled makes this schedule DeadBoss once rather than every frame while health
			// stays at or below zero.
			Invoke ("DeadBoss", 0.5f);
			isdisabled = true;
		}

		//---------------------------------------------------------------if target is in sight ---> Attack robot--->
		if(Ailook.target && !isShoot && !isdead)
		{
			// Setting isShoot first keeps a single Launching loop running; clearing it in the else
			// branch ends that loop at its next check.
			isShoot = true;
			anim.SetBool("shoot",true);
			StartCoroutine(Launching());
		}
		else if(!Ailook.target)
		{
			isShoot = false;
			anim.SetBool("shoot",false);
		}

		//<--------------------------------------------------------------------Attack robot------------------------------------------------>
		//<-------------------------------------------------IF robot is killed----------------------------------------------->
		if(OponentRobotHealth <= 0 && !isdead)
		{
			isdead = true;
			anim.SetBool("isdead",true);
		}
		//<-------------------------------------------------IF robot is killed----------------------------------------------->
	}

	//<----Shooting weapon ----->
	public IEnumerator Launching()
	{
		while(isShoot)
		{
			// Two 0.08 s waits give one launch about every 0.16 s.
			yield return new WaitForSeconds(0.080f);
			weaponControl.LaunchWeapon(weaponControl.CurrentWeapon);
			yield return new WaitForSeconds(0.080f);
		}
		yield return null;
	}

	void OnCollisionEnter(Collision collision) {
		Debug.Log ("Oncollision");
		if (collision.gameObject.tag == "Bullet")
		{
			OponentRobotHealth = OponentRobotHealth - BulletDamage;
		}
	}

	public void DeadBoss()
	{
		CancelInvoke ("DeadBoss");
		ringParticles.Play ();
		SmookeParticals.gameObject.SetActive (false);
		// Deactivating the object also stops its running coroutines.
		this.gameObject.SetActive(false);
	}
}
