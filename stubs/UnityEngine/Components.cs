// Stand-in for the engine's built-in components and assets: Camera, Renderer, Material, Sprite,
// Texture, AudioSource, AudioClip, Animator, ParticleSystem, Collider. They draw and play
// nothing; they record their state so that the host's `show` can print it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();
		public Color color = Color.white;
		public Texture mainTexture;
		public void SetTextureOffset(string property, Vector2 offset) { textureOffsets[property] = offset; }
		public Vector2 GetTextureOffset(string property) { return textureOffsets.TryGetValue(property, out Vector2 v) ? v : Vector2.zero; }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		// Nothing is drawn: an enabled renderer on an active object counts as visible.
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material sharedMaterial = new Material { name = "shared" };
		public override string Describe()
		{
			Vector2 offset = sharedMaterial?.mainTextureOffset ?? Vector2.zero;
			return offset == Vector2.zero ? null : "texture offset " + offset;
		}
	}
	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
		public override string Describe() { return enabled ? null : "collider off"; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public readonly List<string> played = new List<string>();
		public void Play() { isPlaying = true; played.Add(clip?.name ?? "clip"); }
		public void PlayOneShot(AudioClip c) { played.Add(c?.name ?? "clip"); }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		/// <summary>
		/// Unity plays the clip from a temporary object at the position. Both overloads here do
		/// nothing and record nothing, so such a clip never shows in `played`.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) { }
		public override string Describe() { return played.Count == 0 ? null : "played " + string.Join(",", played); }
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public readonly List<string> triggers = new List<string>();
		public float speed = 1;
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
		public void SetTrigger(string name) { triggers.Add(name); }
		public override string Describe()
		{
			var parts = bools.Select(p => p.Key + "=" + p.Value).Concat(triggers.Select(t => "trigger " + t));
			string s = string.Join(" ", parts);
			return s.Length == 0 ? null : "animator " + s;
		}
	}

	// Plays from the start, as Unity's "play on awake" does, until stopped.
	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; } = true;
		public void Stop() { isPlaying = false; }
		public override string Describe() { return isPlaying ? null : "particles stopped"; }
	}
}
