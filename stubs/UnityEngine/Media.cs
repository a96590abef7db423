// Stand-in for Unity's rendering and audio types. Nothing is drawn: materials, textures, lights and sprites
// only keep what the game sets; an AudioSource prints "audio: CLIP" whenever its sound would be heard.
using System;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class Skybox : Behaviour
	{
		public Material material;
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
	}

	public class Animator : Behaviour { }

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;
		public float pitch = 1;
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Heard(clip);
		}
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip sound) { Heard(sound); }

		void Heard(AudioClip sound)
		{
			if (sound != null && !mute && !AudioListener.pause && AudioListener.volume > 0 && volume > 0)
				Console.WriteLine("audio: " + sound.name);
		}
	}
}
