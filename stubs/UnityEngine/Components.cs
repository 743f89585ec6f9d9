// Stand-in of the Unity engine: the built-in components and assets that the scripts use. They hold
// their values; nothing is drawn or heard, and missing art is a blank placeholder.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state = "idle";

		public static int StringToHash(string name)
		{
			// Unity hashes names with a fixed function, while string.GetHashCode here may differ
			// between runs. Play(int) only knows hashes that were made through this method.
			int hash = name.GetHashCode();
			names[hash] = name;
			return hash;
		}

		public void Play(string stateName) { state = stateName; }
		public void Play(int stateNameHash) { state = names[stateNameHash]; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(state); }

		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
		public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }

		internal override void OnCloned() { parameters = new Dictionary<string, object>(parameters); }
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo(string state) { this.state = state; }
		public bool IsName(string name) { return state == name; }
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds the clip plays.</summary>
		public float length = 1;
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool mute, loop, playOnAwake = true;
		float startedAt = -1;

		public void Play() { startedAt = Time.time; }
		public void Stop() { startedAt = -1; }
		public bool isPlaying
		{
			get { return startedAt >= 0 && clip != null && (loop || Time.time < startedAt + clip.length); }
		}
	}

	/// <summary>A box, centred on its object's position plus offset.</summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		/// <summary>
		/// In Unity, size belongs to BoxCollider2D and a bare Collider2D cannot be added. Here
		/// every Collider2D is a box, 1 by 1 unless it is set otherwise.
		/// </summary>
		public Vector2 size = new Vector2(1, 1);
	}

	public struct RaycastHit2D
	{
		public Vector2 normal;
		public Collider2D collider;
	}

	public class ParticleSystem : Component
	{
		bool playing;
		public bool isStopped { get { return !playing; } }
		public void Play() { playing = true; }
	}

	public class Texture : Object { }
	public class Sprite : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Behaviour
	{
		Material _material;
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
		public string sortingLayerName = "Default";
		public int sortingLayerID;
		public int sortingOrder;

		internal override void OnCloned()
		{
			if ((object)_material != null) _material = new Material { color = _material.color, mainTexture = _material.mainTexture };
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class SkinnedMeshRenderer : Renderer { }
}
