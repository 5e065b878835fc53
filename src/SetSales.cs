using UnityEngine;
using System;

public class SetSales : MonoBehaviour {

	public Transform content;

	// Use this for initialization
	void Start () {
		// Dates have no kind and are compared with local time, so the window follows the device
		// clock and both ends count.
		DateTime startDate = new DateTime(2018, 7, 3, 12, 0, 0);
		DateTime endDate =  new DateTime(2018, 7, 13, 12, 0, 0);
		if (DateTime.Now >= startDate && DateTime.Now <= endDate) {
			changeOrderPromo ();
		}else{
			backOrder ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void changeOrderPromo(){
		// Moves the third child to the top; backOrder assumes this order to undo it.
		content.GetChild (2).SetAsFirstSibling ();
	}
	public void backOrder(){
		// After these two moves the former first child sits just before the former third, which
		// ends last.
		content.GetChild (0).SetAsLastSibling ();
		content.GetChild (2).SetAsLastSibling ();
	}
}
