/*
 * Launch button that shows the player's power and angle every frame and calls PlayerLaunch.Launch
 * on click. It hides itself and both labels when the Launched event fires, and shows them again on
 * Reset or LaunchPad.
 */
using UnityEngine;

[AddComponentMenu("Mech-A-Pult Scripts/Gameplay/GUI/Launch Button")]
public class LaunchButton : MonoBehaviour
{
    [SerializeField]
    private UILabel powerLabel;

    [SerializeField]
    private UILabel angleLabel;

    private PlayerLaunch player;

    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerLaunch>();
    }

    void Start()
    {
        GameEventManager.Reset += GameEventManager_Reset;
        GameEventManager.Launched += GameEventManager_Launched;
        GameEventManager.LaunchPad += GameEventManager_LaunchPad;
    }

    void OnDestroy()
    {
        GameEventManager.Reset -= GameEventManager_Reset;
        GameEventManager.Launched -= GameEventManager_Launched;
        GameEventManager.LaunchPad -= GameEventManager_LaunchPad;
    }
	
	void OnClick ()
	{
        player.Launch();
	}

    void Update()
    {
        // F0 rounds both values to whole numbers for display.
        powerLabel.text = "Power: " + player.AdjustedPower.ToString("F0");
        angleLabel.text = "Angle: " + player.LaunchAngle.ToString("F0");
    }

    private void GameEventManager_Reset()
    {
        powerLabel.gameObject.SetActive(true);
        angleLabel.gameObject.SetActive(true);
        this.gameObject.SetActive(true);
    }

    private void GameEventManager_Launched(float angle, float power)
    {
        powerLabel.gameObject.SetActive(false);
        angleLabel.gameObject.SetActive(false);
        // Deactivating this object stops Update and clicks, but it stays subscribed because
        // OnDestroy does not run on deactivation, so Reset or LaunchPad can turn it back on.
        this.gameObject.SetActive(false);
    }

    private void GameEventManager_LaunchPad()
    {
        powerLabel.gameObject.SetActive(true);
        angleLabel.gameObject.SetActive(true);
        this.gameObject.SetActive(true);
    }
}
