using UnityEngine;

[AddComponentMenu("Mech-A-Pult Scripts/Gameplay/GUI/Height Label")]
public class HeightLabel : MonoBehaviour
{
	private UILabel heightLabel;
    private Transform player;
	// Use this for initialization
	void Start ()
	{
		heightLabel = GetComponent<UILabel>();
        player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	// Update is called once per frame
	void Update ()
	{
		// Shows the player's world height rounded to whole units.
		heightLabel.text = player.position.y.ToString("F0");
	}
}
