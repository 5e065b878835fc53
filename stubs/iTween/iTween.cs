// Stand-in for iTween: ScaleTo, the one call the game makes, as a working tween on the engine's
// frame loop. The scale goes from its value on the first frame to the target over the time given
// (game time); a new ScaleTo on the same object replaces the one still running there.
using System.Collections.Generic;
using UnityEngine;

public static class iTween
{
	class Scaling
	{
		public GameObject target;
		public Vector3 to;
		public Vector3? from;
		public float startTime, time;
	}

	static readonly List<Scaling> running = new List<Scaling>();

	static iTween()
	{
		Engine.OnFrame(Step);
		Engine.OnReset(running.Clear);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		running.RemoveAll(s => ReferenceEquals(s.target, target));
		running.Add(new Scaling { target = target, to = scale, startTime = Time.time, time = time });
	}

	static void Step()
	{
		foreach (Scaling s in running.ToArray())
		{
			if (s.target == null) { running.Remove(s); continue; }
			Transform t = s.target.transform;
			if (s.from == null) s.from = t.localScale;
			float elapsed = Time.time - s.startTime;
			bool done = s.time <= 0 || elapsed >= s.time - 1e-4f;
			t.localScale = done ? s.to : Vector3.Lerp(s.from.Value, s.to, elapsed / s.time);
			if (done) running.Remove(s);
		}
	}
}
