/*
 * Keeps the menu's music and click sources in line with MyAudioSettings. Start applies both saved
 * values, and each check can run again after a toggle.
 */
using UnityEngine;

public class PlaySoundMenu : MonoBehaviour
{
	public static PlaySoundMenu instance;
	public AudioSource bgMusic;
	public AudioSource sfxSource;
	public AudioClip buttonClick;

	void Awake () {
		instance = this;
	}

	// The saved settings hold from the menu's first frame.
	void Start () {
		BgMusicCheck();
		BgSoundCheck();
	}

	public void PlayButtonSound()
	{
		sfxSource.PlayOneShot(buttonClick);
	}

	public void BgSoundCheck()
	{
		if (MyAudioSettings.soundEffects == 1)
		{
			sfxSource.mute = false;
		}
		else if (MyAudioSettings.soundEffects == 0)
		{
			sfxSource.mute = true;
		}
	}

	public void BgMusicCheck()
	{
		if (MyAudioSettings.background == 1)
		{
			// The guard keeps a repeat check from restarting music that is already playing.
			if (!bgMusic.isPlaying)
				bgMusic.Play();
		}
		else if (MyAudioSettings.background == 0)
		{
			bgMusic.Stop();
		}
	}
}
