using UnityEngine;

/// <summary>
/// Has no behaviour; it adds nothing beyond being present on an object.
/// </summary>
public class TyBtnPosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
