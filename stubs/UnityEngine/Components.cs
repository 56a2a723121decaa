/*
 * Stand-in for the game engine (UnityEngine): components and assets that only hold state, since
 * nothing is drawn or heard. AudioSource.Play prints the clip it plays; a clip that does not loop
 * counts as playing for that frame only.
 */
using System;

namespace UnityEngine
{
	public class Texture2D : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture2D mainTexture;
		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute, loop;
		bool playing;
		int playedFrame;
		public bool isPlaying { get { return playing && (loop || playedFrame == Engine.frameCount); } }
		public void Play()
		{
			playing = true;
			playedFrame = Engine.frameCount;
			Console.WriteLine("[audio] " + (clip == null ? "" : clip.name) + (mute ? " (muted)" : ""));
		}
		public void Stop() { playing = false; }
	}

	public enum AnimatorUpdateMode { Normal, UnscaledTime }

	public class Animator : Behaviour
	{
		public AnimatorUpdateMode updateMode;
		public string trigger;
		public void SetTrigger(string name) { trigger = name; }
	}

	public class Animation : Behaviour
	{
		public string clip;
		public bool Play(string animation) { clip = animation; return true; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public int emitted;
		public void Emit(int count) { emitted += count; }
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Small = 2 }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
	}
}
