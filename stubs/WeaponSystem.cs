// Stand-in for the weapon asset (HWRWeaponSystem): sight of a tagged target, and weapons that only
// count their shots; no projectile is spawned.
using System.Linq;
using UnityEngine;

namespace HWRWeaponSystem
{
	public class AILook : MonoBehaviour
	{
		public string TargetTag = "Player";
		public float Distance = 50f;
		public GameObject target;

		// Each frame, the nearest active object with the target tag within Distance, else none.
		void Update()
		{
			target = GameObject.FindGameObjectsWithTag(TargetTag)
				.Where(g => Vector3.Distance(g.transform.position, transform.position) <= Distance)
				.OrderBy(g => Vector3.Distance(g.transform.position, transform.position)).FirstOrDefault();
		}
	}

	public class WeaponController : MonoBehaviour
	{
		public int CurrentWeapon;
		public int[] ShotsFired = new int[1];

		public void LaunchWeapon(int index) => ShotsFired[index]++;
	}
}
