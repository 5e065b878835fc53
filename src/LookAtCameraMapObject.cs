/*
 * Turns map objects in the XY plane so they face the main camera. Start can flip them upside down
 * when isEven is set, then rotates every object once. MakeObjectsLook repeats the rotation on
 * demand, but only for objects whose child renderer is currently visible.
 */
using UnityEngine;

public class LookAtCameraMapObject : MonoBehaviour
{
	Transform objectToLook;

	public bool isEven;

	public GameObject[] MovingObjects;

	public float stopFollowDistance = 16;
	public float SecondPoint = 9;

	bool isTheBeginning = true;

	// Use this for initialization
	void Start()
	{
		if(isEven)
		{
			for (int i = 0; i < MovingObjects.Length; i++)
			{
				// Negating only the Y scale mirrors each object vertically and keeps its X and Z
				// sizes.
				MovingObjects[i].transform.localScale = new Vector3(MovingObjects[i].transform.localScale.x, MovingObjects[i].transform.localScale.y * -1, MovingObjects[i].transform.localScale.z);
			}
		}

		if (isTheBeginning)
		{
			objectToLook = Camera.main.transform;
			isTheBeginning = false;

			for (int i = 0; i < MovingObjects.Length; i++)
			{
				Vector3 targetDir = objectToLook.position - MovingObjects[i].transform.position;

				// Atan2 gives the direction to the camera as an angle around Z. For example, a
				// camera 5 units straight above the object gives (0, 5), so 90 degrees.
				float angle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;
				Quaternion q = Quaternion.Euler(0.0f, 0.0f, angle);
				MovingObjects[i].transform.rotation = q;
			}
		}
	}

	public void MakeObjectsLook()
	{
		objectToLook = Camera.main.transform;

		for (int i = 0; i < MovingObjects.Length; i++)
		{
			// Objects with no child renderer, or with one that is off screen, keep their last
			// rotation.
			if (MovingObjects[i].GetComponentInChildren<Renderer>() != null && MovingObjects[i].GetComponentInChildren<Renderer>().isVisible)
			{
				Vector3 targetDir = objectToLook.position - MovingObjects[i].transform.position;

				float angle = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;
				Quaternion q = Quaternion.Euler(0.0f, 0.0f, angle);
				MovingObjects[i].transform.rotation = q;
			}
		}
	}

}
