// Stand-in for Unity's rendering and audio types. Nothing is drawn: materials, textures, lights and sprites
// only keep what the game sets; an AudioSource prints "audio: CLIP" whenever its sound would be heard; one asked
// for while the listener is paused starts paused and is printed when the pause ends.
using System;
using System.Collections.Generic;
using System.Linq;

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
		internal static readonly List<KeyValuePair<AudioSource, AudioClip>> waiting = new List<KeyValuePair<AudioSource, AudioClip>>();
		static bool paused;
		public static float volume = 1;

		public static bool pause
		{
			get { return paused; }
			set
			{
				paused = value;
				if (paused) return;
				foreach (var sound in waiting.ToList())
				{
					waiting.Remove(sound);
					if (sound.Key) sound.Key.Heard(sound.Value);
				}
			}
		}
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
		public void Stop()
		{
			isPlaying = false;
			AudioListener.waiting.RemoveAll(sound => sound.Key == this);
		}
		public void PlayOneShot(AudioClip sound) { Heard(sound); }

		internal void Heard(AudioClip sound)
		{
			if (AudioListener.pause) AudioListener.waiting.Add(new KeyValuePair<AudioSource, AudioClip>(this, sound));
			else if (sound != null && !mute && AudioListener.volume > 0 && volume > 0)
				Console.WriteLine("audio: " + sound.name);
		}
	}
}
