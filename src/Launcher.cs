/*
 * Plays the catapult sequence after the Launched event. The chair moves to a position matching the
 * chosen power, the launcher rotates to the chosen angle, then the chair drives back to its
 * minimum and the player is launched with the stored angle and power. Each step starts the next
 * through an iTween oncomplete callback sent to this object. The launching flag allows one
 * sequence per run. Reset re-arms it and restores the launcher's start rotation, and ButtonLaunch
 * skips the setup moves.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Mech-A-Pult Scripts/Gameplay/Launcher")]
public class Launcher : MonoBehaviour
{
    [SerializeField]
    private GameObject launcher;

    [SerializeField]
    private GameObject chair;

    [SerializeField]
    private GameObject flame;
	
	[SerializeField]
	private Axis launcherRotation;
	
	[SerializeField]
	private Axis chairMovement;
	
	[SerializeField]
	private float chairMinPosition;

    [SerializeField]
    private float chairMaxPosition;

    [SerializeField]
    private float launcherSetSpeed = 1.0f;

    [SerializeField]
    private float chairSetSpeed = 1.0f;

    [SerializeField]
    private float chairLaunchSpeed = 1.0f;

    [SerializeField]
    private AudioClip launcherAdjust;

    [SerializeField]
    private AudioClip launch;

    private GamePlayer player;
	
	private PlayerLaunch playerLaunch;
	
    private float angleSet;
    private float powerSet;

    private Quaternion startRotation;

    /// <summary>
    /// True until Launch runs; while it is false, Launched events and ButtonLaunch do nothing.
    /// </summary>
    private bool launching = true;
	
	void Awake()
    {
        GameObject playerObj = GameObject.FindGameObjectWithTag("Player");

        player = playerObj.GetComponent<GamePlayer>();
		
		playerLaunch = playerObj.GetComponent<PlayerLaunch>();

        // Captured before any tween, so Reset can restore the launcher's resting rotation.
        startRotation = launcher.transform.localRotation;
    }
	
	void Start ()
    {
        GameEventManager.Launched += GameEventManager_Launched;
        GameEventManager.Reset += GameEventManager_Reset;
	}

    void OnDestroy()
    {
        GameEventManager.Launched -= GameEventManager_Launched;
        GameEventManager.Reset -= GameEventManager_Reset;
    }

    private void SetPower()
    {
        Hashtable moveHash = new Hashtable(); 
        
        moveHash.Add("islocal",true);
        moveHash.Add("speed",chairSetSpeed);
        moveHash.Add("oncomplete","SetAngle");
        // The tween runs on the chair, so without this target iTween would send SetAngle to the
        // chair instead of to this component.
        moveHash.Add("oncompletetarget",gameObject);
        moveHash.Add("easetype",iTween.EaseType.easeInOutQuad);
        // Maps power linearly onto the chair's travel range; for example, min 0, max 2, power 50
        // and MaxPower 100 give 1.0.
        float moveAmount = ((chairMaxPosition - chairMinPosition) * (powerSet / playerLaunch.MaxPower)) + chairMinPosition;
        switch (chairMovement)
        {
        case Axis.X:
            moveHash.Add("x",moveAmount);
            break;
        case Axis.Y:
            moveHash.Add("y",moveAmount);
            break;
        case Axis.Z:
            moveHash.Add("z",moveAmount);
            break;
        }
        iTween.MoveTo(chair,moveHash);

        if (SettingsManager.SoundFXOn)
        {
                audio.PlayOneShot(launcherAdjust);
        }
    }

    private void SetAngle()
    {
        Hashtable rotHash = new Hashtable(); 
        
        rotHash.Add("islocal",true);
        rotHash.Add("speed",launcherSetSpeed);
        rotHash.Add("oncomplete","ChairLaunch");
        rotHash.Add("oncompletetarget",gameObject);
        rotHash.Add("easetype",iTween.EaseType.easeInOutQuad);
        // angleSet is applied in degrees, on the configured local axis only.
        switch (launcherRotation)
        {
        case Axis.X:
            rotHash.Add("x",angleSet);
            break;
        case Axis.Y:
            rotHash.Add("y",angleSet);
            break;
        case Axis.Z:
            rotHash.Add("z",angleSet);
            break;
        }
        iTween.RotateTo(launcher,rotHash);

        if (SettingsManager.SoundFXOn)
        {
                audio.PlayOneShot(launcherAdjust);
        }
    }

    public void ButtonLaunch()
    {
        if (launching)
        {
            // Ends the pending power and angle moves so their callbacks do not launch again.
            iTween.Stop(chair);
            iTween.Stop(launcher);
            ChairLaunch();
        }
    }

    private void ChairLaunch()
    {
        Hashtable moveHash = new Hashtable();
        
        moveHash.Add("islocal", true);
        moveHash.Add("speed", chairLaunchSpeed);
        moveHash.Add("oncomplete", "Launch");
        moveHash.Add("oncompletetarget",gameObject);
        moveHash.Add("easetype",iTween.EaseType.easeInQuint);
        switch (chairMovement)
        {
        case Axis.X:
            moveHash.Add("x", chairMinPosition);
            break;
        case Axis.Y:
            moveHash.Add("y", chairMinPosition);
            break;
        case Axis.Z:
            moveHash.Add("z", chairMinPosition);
            break;
        }
        iTween.MoveTo(chair, moveHash);

        // Clears the player's LaunchPrep animator flag and shows the flame while the chair drives
        // forward.
        player.GetComponent<Animator>().SetBool("LaunchPrep", false);
        flame.SetActive(true);

        if (SettingsManager.SoundFXOn)
        {
                audio.PlayOneShot(launch);
        }
    }

    private void Launch()
    {
        // Clearing launching here means later Launched events and button presses are ignored until
        // Reset.
        player.Launch(angleSet, powerSet);
        launching = false;

        // Particles are cleared before the flame is hidden, so its next activation starts with
        // none.
        ParticleEmitter[] emitters = flame.GetComponentsInChildren<ParticleEmitter>();
        foreach (ParticleEmitter e in emitters)
        {
            e.ClearParticles();
        }

        flame.SetActive(false);
    }

    private void GameEventManager_Reset()
    {
        launching = true;
        launcher.transform.localRotation = startRotation;
    }

    private void GameEventManager_Launched(float angle, float power)
    {
        // Only the first Launched event in a run starts the sequence; angle and power are stored
        // for Launch to use after the tweens.
        if (launching)
        {
            angleSet = angle;
            powerSet = power;
            SetPower();
        }
    }
}
