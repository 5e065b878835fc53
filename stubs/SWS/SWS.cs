// Stand-in for Simple Waypoint System (SWS): PathManager holds the waypoints, splineMove walks its
// object along them at `speed` units a second of game time, every frame, and invokes events[i]
// when waypoint i is reached (the first one as soon as the move starts there).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace SWS
{
	public class PathManager : MonoBehaviour
	{
		public Transform[] waypoints = new Transform[0];
	}

	// One event per waypoint. Reading a slot past the end adds empty events up to it, as the
	// inspector sizes the list to the path.
	public class WaypointEvents : List<UnityEvent>
	{
		public new UnityEvent this[int index]
		{
			get { Fill(index + 1); return base[index]; }
		}
		internal void Fill(int count) { while (Count < count) Add(new UnityEvent()); }
	}

	public class splineMove : MonoBehaviour
	{
		public float speed = 5;
		// Readonly, so a copy made by Instantiate gets its own events rather than the original's.
		public readonly WaypointEvents events = new WaypointEvents();
		// The waypoint the object heads for next, and whether it is moving.
		public int nextPoint;
		public bool moving;
		Transform[] points = new Transform[0];

		// Takes the path's waypoints; the move starts with StartMove.
		public void SetPath(PathManager newPath)
		{
			Stop();
			points = newPath != null && newPath.waypoints != null ? newPath.waypoints : new Transform[0];
			nextPoint = 0;
			events.Fill(points.Length);
		}

		// Moves on from where the object is towards the next waypoint not yet reached.
		public void StartMove()
		{
			if (points.Length == 0 || nextPoint >= points.Length) return;
			moving = true;
		}

		public void Stop() { moving = false; }

		// Puts the object on the first waypoint; the next StartMove begins the path again.
		public void ResetToStart()
		{
			Stop();
			nextPoint = 0;
			if (points.Length > 0 && points[0] != null) transform.position = points[0].position;
		}

		void Update()
		{
			float step = speed * Time.deltaTime;
			// At most one lap a frame, so an event that restarts the path cannot loop forever.
			for (int arrivals = 0; moving && nextPoint < points.Length && arrivals <= points.Length; arrivals++)
			{
				Transform point = points[nextPoint];
				Vector3 target = point != null ? point.position : transform.position;
				float distance = Vector3.Distance(transform.position, target);
				if (distance > step + 1e-4f)
				{
					transform.position = Vector3.MoveTowards(transform.position, target, step);
					return;
				}
				transform.position = target;
				step -= distance;
				int reached = nextPoint++;
				if (nextPoint >= points.Length) moving = false;
				events[reached].Invoke();
			}
		}

		public override string Describe()
		{
			if (points.Length == 0) return null;
			return (moving ? "moving" : "stopped") + " to waypoint " + nextPoint + "/" + points.Length + " speed=" + speed.ToString("0.##");
		}
	}
}
