// Stand-in for EasyTouch 3.x (the touch library): the static touch events the game subscribes
// to and the Gesture they carry. There is no screen: the host puts a finger on an object, and
// that object is the gesture's picked object.
using UnityEngine;

public class Gesture
{
	public GameObject pickedObject;
}

public class EasyTouch : MonoBehaviour
{
	public delegate void TouchDownHandler(Gesture gesture);
	public delegate void TouchUpHandler(Gesture gesture);

	// Raised every frame the finger stays down, as EasyTouch does.
	public static event TouchDownHandler On_TouchDown;
	public static event TouchUpHandler On_TouchUp;

	// The host's finger, down (or dragged) over picked for a frame; FingerUp lifts it.
	public static void FingerDown(GameObject picked)
	{
		if (On_TouchDown != null) On_TouchDown(new Gesture { pickedObject = picked });
	}

	public static void FingerUp(GameObject picked)
	{
		if (On_TouchUp != null) On_TouchUp(new Gesture { pickedObject = picked });
	}
}
