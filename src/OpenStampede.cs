/*
 * Opens the Android market details page for a fixed app id.
 */
using UnityEngine;

public class OpenStampede : MonoBehaviour 
{
	public void ShowGmeInTheStore()
	{
        Application.OpenURL("market://details?id=com.privodor.srampage");
	}
}
