// Stand-in for the CnControls on-screen joystick: GetAxis reads the axes that the example holds
// the joystick at. Written from how the game's scripts call it.
using System.Collections.Generic;

namespace CnControls
{
	public static class CnInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void Clear() { axes.Clear(); }
	}
}
