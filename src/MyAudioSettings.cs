using UnityEngine;

public class MyAudioSettings
{
	// 1 is on and 0 is off. Both are read from PlayerPrefs when first used, and are on when nothing was saved.
	public static int background = PlayerPrefs.GetInt("background", 1);
	public static int soundEffects = PlayerPrefs.GetInt("soundEffects", 1);

	// Each toggle flips its setting, saves it and returns the new value.
	public static int ToggleSaveBackgroundSoundSettings()
	{
		background = 1 - background;
		PlayerPrefs.SetInt("background", background);
		PlayerPrefs.Save();
		return background;
	}

	public static int ToggleSaveSoundEffectsSettings()
	{
		soundEffects = 1 - soundEffects;
		PlayerPrefs.SetInt("soundEffects", soundEffects);
		PlayerPrefs.Save();
		return soundEffects;
	}
}
