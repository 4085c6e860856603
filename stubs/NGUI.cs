// Stand-in for the NGUI widgets that the game's scripts call: labels, sprites, progress bars,
// a grid and atlases. Nothing is drawn; the host prints the labels. Not NGUI's code.
using UnityEngine;

public class UIAtlas : MonoBehaviour { }

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
	public UIAtlas atlas;
	public string spriteName = string.Empty;
}

public class UIProgressBar : MonoBehaviour
{
	public float value;
}

/// <summary>Reposition lays the children in a row, cellWidth apart.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellWidth = 50f;

	public void Reposition()
	{
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).localPosition = new Vector3(i * cellWidth, 0f, 0f);
	}
}
