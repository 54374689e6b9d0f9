// Stand-in for JoystickCircle, a touch joystick control: with no touch screen here, the host sets
// its output.
using UnityEngine;

public class JoystickCircle : MonoBehaviour {

	public float outputAngleRad;
	public float outputForce;
}
