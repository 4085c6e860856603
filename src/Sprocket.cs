/*
 * Drives the barking and button-pressing animations of a launcher-side character. Update starts a
 * bark with a random sound once a random delay passes and no bark is playing; BarkOver ends it and
 * schedules the next. HeadSmack stops further barks until Reset, ButtonPress asks the Launcher to
 * launch, and Reset and Launched toggle LaunchPrep.
 */
using UnityEngine;

public class Sprocket : MonoBehaviour
{
	#region Attributes
	[SerializeField] private AudioClip[] barkSounds;
	[SerializeField] private float barkMinTime = 0.1f;
	[SerializeField] private float barkMaxTime = 5.0f;
	private Animator anim;
	private Launcher launcher;
	private float nextBarkTime;
	private bool canBark = true;
	#endregion

	#region Initialization Functions
	private void Awake()
	{
		anim = GetComponent<Animator>();
		launcher = FindObjectOfType<Launcher>();
	}

	private void Start()
	{
		GameEventManager.Reset += GameEventManager_Reset;
		GameEventManager.Launched += GameEventManager_Launched;
		// Next bark falls between barkMinTime and barkMaxTime seconds from now, 0.1 to 5 seconds
		// with the defaults.
		nextBarkTime = Random.Range(barkMinTime, barkMaxTime) + Time.time;
	}

	private void OnDestroy()
	{
		GameEventManager.Reset -= GameEventManager_Reset;
		GameEventManager.Launched -= GameEventManager_Launched;
	}
	#endregion

	#region Update Functions
	private void Update()
	{
		// Checking the Bark flag keeps one bark from retriggering every frame until BarkOver
		// clears it.
		if (canBark && nextBarkTime < Time.time && !anim.GetBool("Bark"))
		{
			anim.SetBool("Bark", true);
			if (SettingsManager.SoundFXOn)
			{
				audio.PlayOneShot(barkSounds[Random.Range(0, barkSounds.Length)]);
			}
		}
	}
	#endregion

	#region Game Event Handlers
	private void GameEventManager_Launched(float angle, float power)
	{
		anim.SetBool("LaunchPrep", false);
	}

	private void GameEventManager_Reset()
	{
		anim.SetBool("LaunchPrep", true);
		anim.SetBool("Button", false);
		anim.SetBool("Bark", false);
		canBark = true;
		nextBarkTime = Random.Range(barkMinTime, barkMaxTime) + Time.time;
	}
	#endregion

	#region Animation Event Functions
	public void HeadSmack()
	{
		// Barking stays off until the Reset handler turns canBark back on.
		canBark = false;
		anim.SetBool("Button", true);
	}
	
	public void ButtonPress()
	{
		launcher.ButtonLaunch();
	}
	
	public void HeadSmackOver()
	{
		anim.SetBool("Button", false);
	}

	public void BarkOver()
	{
		nextBarkTime = Random.Range(barkMinTime, barkMaxTime) + Time.time;
		anim.SetBool("Bark", false);
	}
	#endregion
}
