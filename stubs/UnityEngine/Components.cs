// Stand-in for the engine's built-in components and assets: Camera, Renderer, Material, Sprite,
// Texture2D, AudioSource, AudioClip, Animator, ParticleSystem, Collider. They draw and play
// nothing; they record their state so that the host's `show` can print it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Font : Object { }

	public class Material : Object
	{
		public readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { name = source?.name; }
		public void SetTextureOffset(string property, Vector2 offset) { textureOffsets[property] = offset; }
		public Vector2 GetTextureOffset(string property) { return textureOffsets.TryGetValue(property, out Vector2 v) ? v : Vector2.zero; }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }
		public float orthographicSize = 5;
		public float fieldOfView = 60;
		public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		// Nothing is drawn: an enabled renderer on an active object counts as visible.
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public Material sharedMaterial = new Material { name = "shared" };
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		public int sortingOrder;
		public override string Describe()
		{
			Vector2 offset = sharedMaterial?.mainTextureOffset ?? Vector2.zero;
			return offset == Vector2.zero ? null : "texture offset " + offset;
		}
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public override string Describe() { return "sprite=" + (sprite?.name ?? "none") + " color=" + color; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public override string Describe() { return enabled ? null : "collider off"; }
	}
	public class BoxCollider : Collider { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		public readonly List<string> played = new List<string>();
		public void Play() { isPlaying = true; played.Add(clip?.name ?? "clip"); }
		public void PlayOneShot(AudioClip c) { played.Add(c?.name ?? "clip"); }
		public void PlayOneShot(AudioClip c, float volumeScale) { PlayOneShot(c); }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public static readonly List<string> PlayedAtPoint = new List<string>();
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { PlayedAtPoint.Add(c?.name ?? "clip"); }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) { PlayClipAtPoint(c, position); }
		public override string Describe() { return played.Count == 0 ? null : "played " + string.Join(",", played); }
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public readonly List<string> triggers = new List<string>();
		public readonly List<string> played = new List<string>();
		public float speed = 1;
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetTrigger(string name) { triggers.Add(name); }
		public void ResetTrigger(string name) { triggers.Remove(name); }
		public void Play(string state) { played.Add(state); }
		public void Play(string state, int layer) { Play(state); }
		public void Play(string state, int layer, float time) { Play(state); }
		public override string Describe()
		{
			var parts = bools.Select(p => p.Key + "=" + p.Value).Concat(ints.Select(p => p.Key + "=" + p.Value))
				.Concat(triggers.Select(t => "trigger " + t)).Concat(played.Select(p => "play " + p));
			string s = string.Join(" ", parts);
			return s.Length == 0 ? null : "animator " + s;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { Play(); }
		public void Stop() { isPlaying = false; }
		public void Stop(bool withChildren) { Stop(); }
		public void Clear() { }
		public override string Describe() { return isPlaying ? "particles playing" : null; }
	}
}
