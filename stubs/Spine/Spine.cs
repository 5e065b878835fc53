// Stand-in for the Spine runtime (Spine, Spine.Unity, Spine.Unity.Modules): a skeleton renderer, so
// nothing is animated or drawn. The components record what the game asks of them (the animations
// set and queued with their track, loop and delay, the material, the attached sprite) and show it
// in Describe().
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Spine
{
	// One animation set or queued on a track.
	public class TrackEntry
	{
		public readonly int TrackIndex;
		public readonly string AnimationName;
		public readonly bool Loop;
		public readonly float Delay;
		internal TrackEntry(int track, string animation, bool loop, float delay)
		{
			TrackIndex = track; AnimationName = animation; Loop = loop; Delay = delay;
		}
		public override string ToString()
		{
			return AnimationName + (Loop ? " loop" : "") + (Delay > 0 ? " after " + Delay.ToString("0.##") + "s" : "");
		}
	}

	public class AnimationState
	{
		// Per track: the animation set, then those queued after it.
		public readonly SortedDictionary<int, List<TrackEntry>> tracks = new SortedDictionary<int, List<TrackEntry>>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry entry = new TrackEntry(trackIndex, animationName, loop, 0);
			tracks[trackIndex] = new List<TrackEntry> { entry };
			return entry;
		}

		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			TrackEntry entry = new TrackEntry(trackIndex, animationName, loop, delay);
			if (!tracks.TryGetValue(trackIndex, out List<TrackEntry> queue)) tracks[trackIndex] = queue = new List<TrackEntry>();
			queue.Add(entry);
			return entry;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			return tracks.TryGetValue(trackIndex, out List<TrackEntry> queue) ? queue.FirstOrDefault() : null;
		}

		public string Describe()
		{
			if (tracks.Count == 0) return null;
			return string.Join(" ", tracks.Select(p => "track " + p.Key + ": " + string.Join(", then ", p.Value)));
		}
	}
}

namespace Spine.Unity
{
	// A skeleton drawn on a UI canvas.
	public class SkeletonGraphic : MaskableGraphic
	{
		public Spine.AnimationState AnimationState { get; } = new Spine.AnimationState();

		public SkeletonGraphic() { material = new Material { name = "skeleton" }; }

		public override string Describe()
		{
			string s = "spine " + (AnimationState.Describe() ?? "no animation");
			if (material != null) s += " material=" + material.name + (material.mainTexture != null ? " texture=" + material.mainTexture.name : "");
			return s;
		}
	}

	// A skeleton drawn in the world; setting AnimationName plays it on track 0.
	public class SkeletonAnimation : MonoBehaviour
	{
		public bool loop = true;
		public Spine.AnimationState AnimationState { get; } = new Spine.AnimationState();

		public string AnimationName
		{
			get { return AnimationState.GetCurrent(0)?.AnimationName; }
			set { AnimationState.SetAnimation(0, value, loop); }
		}

		public override string Describe() { return "spine " + (AnimationState.Describe() ?? "no animation"); }
	}
}

namespace Spine.Unity.Modules
{
	// Puts a Unity sprite on a skeleton slot: Attach shows the sprite that is set at that moment.
	public class SpriteAttacher : MonoBehaviour
	{
		public Sprite sprite;
		public bool initialized;
		public Sprite attached;

		public void Initialize(bool overwrite) { initialized = true; }
		public void Attach() { attached = sprite; }

		public override string Describe() { return attached == null ? null : "attached sprite=" + attached.name; }
	}
}

namespace Spine.Unity.Examples
{
	// The game imports this namespace (StarSliderPickup) but uses none of Spine's example scripts.
	public static class ExampleScripts { }
}
