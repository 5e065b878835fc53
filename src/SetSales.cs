using UnityEngine;
using System;

public class SetSales : MonoBehaviour {

	public Transform content;
	bool promoOrder;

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
		promoOrder = true;
	}
	public void backOrder(){
		// Only an order that changeOrderPromo changed is put back; these two moves return its
		// first child to the third place.
		if (!promoOrder) {
			return;
		}
		content.GetChild (0).SetAsLastSibling ();
		content.GetChild (2).SetAsLastSibling ();
		promoOrder = false;
	}
}
