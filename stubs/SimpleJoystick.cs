// Stand-in for the outside touch joystick (CnControls): the stick's position only, no touch input.
using UnityEngine;

namespace CnControls
{
	public class SimpleJoystick : MonoBehaviour
	{
		public static SimpleJoystick instance;
		public Vector3 stick;

		void Awake()
		{
			instance = this;
		}

		// Puts the stick back to its centre.
		public void ResetVal()
		{
			stick = new Vector3(0, 0, 0);
		}
	}
}
