/*
 * When clicked on the end screen, starts double gems if it has been bought and has no runs or
 * cooldown left. It then saves the state and shows a full progress bar.
 */
using UnityEngine;

public class EndScreenGemsPowerup : MonoBehaviour {

    [SerializeField]
    UIProgressBar gemActiveBar;

    void OnClick()
    {
        if(Toolbox.DPU.doubleGems.currentPULevel > 0 && Toolbox.DPU.doubleGems.currentCooldown <= 0 && Toolbox.DPU.doubleGems.currentRuns <= 0)
        {
            Toolbox.DPU.doubleGems.Activate();
            Toolbox.DPU.SavePrefs();
            GetComponent<UISprite>().color = new Color(1, 1, 1);
            gemActiveBar.gameObject.SetActive(true);
            gemActiveBar.value = 1f;
        }
    }
}
