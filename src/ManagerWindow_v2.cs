using UnityEngine;

/// <summary>
/// Shows the map's waiting windows one at a time: the first that the window stack (StackSQL)
/// marks available, by its priority, is opened and marked shown. A row's window value names
/// the object and the method that opens it ("Object.method").
/// </summary>
public class ManagerWindow_v2 : MonoBehaviour
{
	public void getWindowToShow()
	{
		string key = StackSQL.nextAvailable();
		if (key == null)
		{
			return;
		}
		StackSQL.NoAvailable(key);
		string[] window = StackSQL.getValues(key)[4].Split('.');
		GameObject target = GameObject.Find(window[0]);
		if (target != null)
		{
			target.SendMessage(window[1]);
		}
	}
}
