using UnityEngine;

/// <summary>
/// A walker's marker: the needle over it, on while the tower warns that the walker is near the
/// top (TowerControll.checkDangerousNPC).
/// </summary>
public class Neddle : MonoBehaviour
{
	public bool neddleIsOn;

	public void needleOn()
	{
		neddleIsOn = true;
		gameObject.SetActive(true);
	}

	public void needleOff()
	{
		neddleIsOn = false;
		gameObject.SetActive(false);
	}
}
