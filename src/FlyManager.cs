/*
 * Gives a Rigidbody character powered flight. FixedUpdate reads the cross-platform axes each
 * physics step, feeds them damped into the Animator and calls _Fly while isflying is true. doFly
 * and doLand switch gravity on the root and all child Rigidbodies, the Fly bool and the two
 * burners, and doFly adds an upward launch.
 */
using UnityEngine;

public class FlyManager : MonoBehaviour {

	public Transform invector;
	public Animator anim;
	public Rigidbody rb;

	public float groundedDistance = 1.5f;
	public float setFloatDampTime = 0.15f;

	public float mX, h, v;
	public bool grounded;

	private float groundTime = 0f;

	public bool canFly = true;

	public bool isflying;

	public GameObject cam;
	public float flySpeed = 7.5f;
	public float flyRotSpeed = 1f;
	public float flyDrag = 1.4f;

	public GameObject[] burners;

	// Use this for initialization
	void Start () {
		invector = this.gameObject.transform;
		anim = this.GetComponent<Animator> ();
		rb = this.GetComponent<Rigidbody> ();
	}

	// Update is called once per frame
	void Update () {

	}
		
	void FixedUpdate()
	{
		mX = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Mouse X");
		h = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Horizontal");
		v = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis ("Vertical");
		
		anim.SetFloat ("AxisY", v, setFloatDampTime, Time.deltaTime);
		// Mouse turn is damped four times longer, 0.6 s by default.
		anim.SetFloat ("MouseX", mX, setFloatDampTime*4, Time.deltaTime);
		anim.SetFloat ("AxisX", h, setFloatDampTime, Time.deltaTime);
		
		if (isflying)
			_Fly ();	
	}

	public void doFly(){
		Rigidbody[] rbs = this.GetComponentsInChildren<Rigidbody> ();
		for (int i = 0; i < rbs.Length; i++) {
			rbs[i].useGravity = false;
		}
		rb.useGravity = false;
		anim.SetBool ("Fly", true);
		rb.velocity = Vector3.up * 10;
		isflying = true;
		burners [0].gameObject.SetActive (true);
		burners [1].gameObject.SetActive (true);
	}

	public void doLand(){
		Rigidbody[] rbs = this.GetComponentsInChildren<Rigidbody> ();
		for (int i = 0; i < rbs.Length; i++) {
			rbs[i].useGravity = true;
		}
		rb.useGravity = true;
		anim.SetBool ("Fly", false);
		isflying = false;
		burners [0].gameObject.SetActive (false);
		burners [1].gameObject.SetActive (false);
	}

	void _Fly(){
		// While floating, slow the robot so it will stop slowly
		rb.drag = flyDrag;

		if (mX != 0) {
			// With mX 1, a 0.02 s step and flyRotSpeed 1, yaw turns 1.1 degrees per step.
			invector.Rotate(0f, mX * Time.fixedDeltaTime * flyRotSpeed * 55, 0f, Space.Self);
		}
		if (h!=0||v!=0) {
			Vector3 direction = invector.right * h + cam.transform.forward * v;

			// if the robot is tped to move normally, when it is grounded, it will push up(or jump) ; but its horizontal velocity is kept when flying.
			if (grounded) {
				groundTime += Time.deltaTime;
				// Time.deltaTime equals the fixed step here; after 0.6 s of input on the ground,
				// Lerp's t exceeds 1 and clamps, giving a 22 units/s upward kick before the timer
				// restarts.
				if (groundTime > 0.6f) {
					rb.velocity = Vector3.Lerp (Vector3.zero, Vector3.up * 22, groundTime);
					groundTime = 0f;
				}
			} else {
				// Velocity is replaced, not added, so speed is 7.5 whatever the stick tilt; with
				// no input, drag slows the body.
				rb.velocity = direction.normalized * flySpeed;
			}
		}
	}
}
