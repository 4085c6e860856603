/*
 * Caches the sound-effect and music toggles, both on by default. They are read from PlayerPrefs
 * once, and 1 or 0 is written back whenever one is set.
 */
using UnityEngine;

public static class SettingsManager {
	
	/// <summary>
	/// A plain public flag that is not saved.
	/// </summary>
	public static bool howToPlayShowing;
	
	private static bool soundFXOn;
	private static bool musicOn;
    
    static SettingsManager()
    {
        soundFXOn = PlayerPrefs.GetInt("SoundFX", 1) == 1;
        musicOn = PlayerPrefs.GetInt("Music", 1) == 1;
    }

    public static bool SoundFXOn
    {
        get { return soundFXOn; }
        set 
        {
            soundFXOn = value;

            if (soundFXOn)
                PlayerPrefs.SetInt("SoundFX", 1);
            else
                PlayerPrefs.SetInt("SoundFX", 0);
        }
    }

    public static bool MusicOn
    {
        get { return musicOn; }
        set 
        {
            musicOn = value;

            if (musicOn)
                PlayerPrefs.SetInt("Music", 1);
            else
                PlayerPrefs.SetInt("Music", 0);
        }
    }
}
