/*
 * Sends every public play call through two helpers: music loops on musicSource, each effect plays
 * as a one-shot on soundSource, and both check the Constants switches at the moment of the call.
 */
using UnityEngine;

/// <summary>
/// Plays the game's music and effects; lives across scenes. Music follows Constants.isMusicOn(),
/// effects Constants.isSoundOn().
/// </summary>
public class SoundController : MonoBehaviour {

	public AudioSource musicSource;
	public AudioSource soundSource;
	public AudioClip menuMusic;
	public AudioClip ingameMusic;
	public AudioClip buttonSound;
	public AudioClip greetingSound;
	public AudioClip gameOverSound;
	public AudioClip levelCompleteSound;
	public AudioClip carCrashSound;
	public AudioClip crashSound;
	public AudioClip greenRingSound;
	public AudioClip starsSound;
	public AudioClip dialogSound;
	public AudioClip trafficSound;

	void Awake()
	{
		// Keeps the object when a new scene loads, so the music source and its clip carry on
		// across scenes.
		DontDestroyOnLoad(gameObject);
	}

	void PlayMusic(AudioClip clip)
	{
		if(!Constants.isMusicOn())
		{
			musicSource.Stop();
			return;
		}
		// A request for the clip already playing does not restart it; for example, MenuMusicPlay
		// on each menu visit leaves the music running.
		if(musicSource.isPlaying && musicSource.clip == clip)
		{
			return;
		}
		musicSource.clip = clip;
		musicSource.loop = true;
		musicSource.Play();
	}

	void PlaySound(AudioClip clip)
	{
		// With effects off, the clip is dropped, not queued.
		if(Constants.isSoundOn())
		{
			soundSource.PlayOneShot(clip);
		}
	}

	public void MenuMusicPlay() { PlayMusic(menuMusic); }
	public void IngameMusicPlay() { PlayMusic(ingameMusic); }
	public void ButtonSoundPlay() { PlaySound(buttonSound); }
	public void GreetingSound() { PlaySound(greetingSound); }
	public void GameOverSound() { PlaySound(gameOverSound); }
	public void LevelCompleteSound() { PlaySound(levelCompleteSound); }
	public void CarCrashSoundPlay() { PlaySound(carCrashSound); }
	public void CrashSound() { PlaySound(crashSound); }
	public void GreenRingSoundPlay() { PlaySound(greenRingSound); }
	public void StarsSoundPlay() { PlaySound(starsSound); }
	public void DialogSound() { PlaySound(dialogSound); }
	public void TrafficSound() { PlaySound(trafficSound); }
}
