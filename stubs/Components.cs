// Stand-in for the Unity engine's components and assets that the scripts set and read: nothing is
// drawn or heard, each keeps only its data.
namespace UnityEngine
{
	public class Mesh : Object { }

	public class Material : Object { }

	public class Sprite : Object { }

	public class AnimationClip : Object
	{
		/// <summary>
		/// Settable, default 1; Unity's is read-only, taken from the clip.
		/// </summary>
		public float length = 1;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		double end = -1;

		public bool isPlaying { get { return clip && Engine.time < end; } }

		public void Play() { if (clip) end = Engine.time + clip.length; }
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Merely stored; in Unity it speeds the particle simulation.
		/// </summary>
		public float playbackSpeed = 1;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}
}
