using UnityEngine;

/// <summary>
/// The level's camera: it holds the HUD, and once released the player may spin the tower.
/// </summary>
public class CameraControll : MonoBehaviour
{
	public GameHuds gameHuds;
	public bool cameraReleased;

	void Awake()
	{
		GameControll.instance.cameraControll = this;
	}

	public void doReleaseCamera()
	{
		cameraReleased = true;
	}

	public override string Describe()
	{
		return cameraReleased ? "camera released" : null;
	}
}
