// Stand-in for Unity's standard assets: the cross-platform input that the touch controls feed,
// and the third-person namespace that OponentRobotController names and calls nothing from.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttonsDown = new HashSet<string>();

		public static float GetAxis(string name) => axes.TryGetValue(name, out float value) ? value : 0f;
		public static void SetAxis(string name, float value) => axes[name] = value;

		// Down for the rest of the frame in which it was pressed.
		public static bool GetButtonDown(string name) => buttonsDown.Contains(name);
		public static void SetButtonDown(string name) => buttonsDown.Add(name);

		internal static void EndFrame() => buttonsDown.Clear();

		internal static void Clear()
		{
			axes.Clear();
			buttonsDown.Clear();
		}
	}
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class ThirdPersonCharacter
	{
	}
}
