/*
 * Does the same as the gems button but for double XP: it activates only at level 1 or higher with
 * no runs or cooldown left, saves, and fills the bar.
 */
using UnityEngine;

public class EndScreenXPPowerup : MonoBehaviour {

    [SerializeField]
    UIProgressBar xpActiveBar;

    void OnClick()
    {
        if(Toolbox.DPU.doubleXP.currentPULevel > 0 && Toolbox.DPU.doubleXP.currentCooldown <= 0 && Toolbox.DPU.doubleXP.currentRuns <= 0)
        {
            Toolbox.DPU.doubleXP.Activate();
            Toolbox.DPU.SavePrefs();
            GetComponent<UISprite>().color = new Color(1, 1, 1);
            xpActiveBar.gameObject.SetActive(true);
            xpActiveBar.value = 1f;
        }
    }
}
