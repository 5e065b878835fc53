using UnityEngine;

public class ShowLeaderBoard : MonoBehaviour {
    public GameObject tablero;
    bool moveFlag = false;
    public GameObject target;
    // Use this for initialization
    void Start () {
    }
    public void move() {
        moveFlag = true;
    }
	// Update is called once per frame
	void Update () {
        if (moveFlag)
        {
            // Moves 2000 local units per second regardless of frame rate.
            float step = 2000f * Time.deltaTime; // calculate distance to move
            tablero.transform.localPosition = Vector3.MoveTowards(tablero.transform.localPosition, target.transform.localPosition, step);
            // Stops once x reaches or passes the target's x, so the board must approach from the
            // right.
            if (tablero.transform.localPosition.x <= target.transform.localPosition.x)
            {
                moveFlag = false;
            }
        }
    }
}
