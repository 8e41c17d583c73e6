// Stand-in for the third-person character asset: the health of the player and the AI characters,
// and the camera settings that aiming changes. It moves and animates nothing.
using UnityEngine;

namespace Invector.CharacterController
{
	public class vThirdPersonController : MonoBehaviour
	{
		public float currentHealth;
	}
}

namespace Invector
{
	public class v_AIController : MonoBehaviour
	{
		public float currentHealth;
	}
}

public class v3rdPersonCamera : MonoBehaviour
{
	public State currentState = new State();
	public bool overrideRight;

	public class State
	{
		public float maxDistance = 3f;
	}
}
