/*
 * Plays music when it is enabled and uses iTween to glide the pitch to blackHolePitch while a
 * black hole is active, then back to 1. Each glide takes one second of unscaled time with linear
 * easing. Music stops at game end and restarts on reset if music is still enabled.
 */
using UnityEngine;
using System.Collections;

public class PlayMusic : MonoBehaviour
{
	[SerializeField] private float blackHolePitch = 0.5f;

    /// <summary>
    /// Shared iTween argument table. The pitch entry is added for each call and removed afterwards,
    /// since Hashtable.Add throws when the key is already present.
    /// </summary>
    private Hashtable pitchHash = new Hashtable();

    void Awake()
    {
        if (SettingsManager.MusicOn)
        {
            audio.Play();

            pitchHash.Add("audiosource", audio);
            pitchHash.Add("time", 1.0f);
            pitchHash.Add("easetype", iTween.EaseType.linear);
            pitchHash.Add("ignoretimescale", true);
        }
    }

    void Start()
    {
        GameEventManager.GameEnd += GameEventManager_GameEnd;
        GameEventManager.Reset += GameEventManager_Reset;
        GameEventManager.BlackHoleStart += GameEventManager_BlackHoleStart;
        GameEventManager.BlackHoleEnd += GameEventManager_BlackHoleEnd;
    }

    void GameEventManager_BlackHoleStart(GameObject obj)
    {
        pitchHash.Add("pitch", blackHolePitch);

        iTween.AudioTo(gameObject, pitchHash);

        pitchHash.Remove("pitch");
    }

    void GameEventManager_BlackHoleEnd()
    {
        pitchHash.Add("pitch", 1.0f);

        iTween.AudioTo(gameObject, pitchHash);

        pitchHash.Remove("pitch");
    }

    void GameEventManager_Reset()
    {
        if (SettingsManager.MusicOn)
            audio.Play();
    }

    void GameEventManager_GameEnd()
    {
        audio.Stop();
    }

    void OnDestroy()
    {
        GameEventManager.GameEnd -= GameEventManager_GameEnd;
        GameEventManager.Reset -= GameEventManager_Reset;
        GameEventManager.BlackHoleStart -= GameEventManager_BlackHoleStart;
        GameEventManager.BlackHoleEnd -= GameEventManager_BlackHoleEnd;
    }
}
