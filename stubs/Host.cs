// Stand-in for the Unity player's loop (the host that loads the scripts): it plays the scene built
// in code frame by frame and calls the scripts' methods by name, as Unity does.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
	public static class Host
	{
		internal sealed record Pending(MonoBehaviour Owner, string Method, float At);

		internal sealed class Routine
		{
			public MonoBehaviour Owner;
			public IEnumerator Steps;
			public float ResumeAt;
			public int SteppedInFrame;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static int frameCount;

		// Unloads the scene, as leaving a level does (OnDestroy of the behaviours that were awake),
		// and clears the clock, pending calls and input between runs.
		public static void Reset()
		{
			foreach (MonoBehaviour b in awoken.ToList())
				Call(b, "OnDestroy");
			scene.Clear();
			invokes.Clear();
			routines.Clear();
			awoken.Clear();
			started.Clear();
			frameCount = 0;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			CrossPlatformInputManager.Clear();
		}

		// Plays one frame of the given length: Awake, then Start, of the behaviours newly active
		// (after the scene's fields were set), FixedUpdate and Update of the active ones, then the
		// Invokes and coroutines that are due.
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours.Where(b => b.gameObject.activeInHierarchy && awoken.Add(b)).ToList())
				Call(b, "Awake");
			foreach (MonoBehaviour b in behaviours.Where(b => b.gameObject.activeInHierarchy && awoken.Contains(b) && started.Add(b)).ToList())
				Call(b, "Start");
			foreach (string method in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in behaviours.Where(started.Contains))
					if (b.gameObject.activeInHierarchy)
						Call(b, method);
			for (Pending due; (due = invokes.Where(p => p.At <= Time.time).OrderBy(p => p.At).FirstOrDefault()) != null;)
			{
				invokes.Remove(due);
				Call(due.Owner, due.Method);
			}
			foreach (Routine routine in routines.ToList())
			{
				if (!routine.Owner.gameObject.activeInHierarchy)
					routines.Remove(routine);
				else if (routine.SteppedInFrame < frameCount && routine.ResumeAt <= Time.time)
					Step(routine);
			}
			CrossPlatformInputManager.EndFrame();
		}

		internal static void Start(Routine routine)
		{
			routines.Add(routine);
			Step(routine);
		}

		// Runs a coroutine to its next yield: WaitForSeconds resumes it on scaled time, anything
		// else in the next frame.
		static void Step(Routine routine)
		{
			routine.SteppedInFrame = frameCount;
			if (!routine.Steps.MoveNext())
				routines.Remove(routine);
			else
				routine.ResumeAt = Time.time + (routine.Steps.Current is WaitForSeconds wait ? wait.seconds : 0f);
		}

		// Calls the method of that name, public or private, when the script declares it.
		internal static void Call(MonoBehaviour target, string method, params object[] args)
		{
			MethodInfo found = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, args.Select(a => a.GetType()).ToArray(), null);
			found?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
