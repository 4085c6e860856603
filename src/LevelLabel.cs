using UnityEngine;

public class LevelLabel : MonoBehaviour {

    /// <summary>
    /// Fetched in Awake, so a UILabel must be on this GameObject.
    /// </summary>
    UILabel lvlLabel;
    
	// Use this for initialization
	void Awake ()
    {
        lvlLabel = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Polled every frame so the label follows level changes.
        lvlLabel.text = XPManager.Level.ToString();
	}
}
