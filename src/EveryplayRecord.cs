using UnityEngine;

#region EveryplayButton
public class EveryplayButton : MonoBehaviour
{
	private void OnClick()
	{
		Everyplay.Show();
	}
}
#endregion

#region EveryplayButtonActivate
public class EveryplayButtonActivate : MonoBehaviour
{
	[SerializeField] private GameObject recButton;

	private void OnClick()
	{
		// Toggles the record button's visibility.
		recButton.SetActive(!recButton.activeSelf);
	}
}
#endregion

#region EveryplayRecordButtonActivate
public class EveryplayRecordButtonActivate : MonoBehaviour
{
	[SerializeField] private GameObject shareButton;
	[SerializeField] private GameObject replayButton;

	/// <summary>
	/// Sprite turns red while recording and white otherwise.
	/// </summary>
	private UISprite record;	// Name is "record" incase Everyplay had associated classes

	private void Awake()
	{
		record = GetComponent<UISprite>();
	}

	private void Update()
	{
		if (Everyplay.IsRecording())
		{
			record.color = Color.red;
		}
		else
		{
			record.color = Color.white;
		}
	}

	private void OnClick()
	{
		if (!Everyplay.IsRecording())
		{
			Everyplay.StartRecording();
		}
		else
		{
			// Stopping reveals share and replay so there is a recording to act on.
			Everyplay.StopRecording();

			shareButton.SetActive(true);
			replayButton.SetActive(true);
		}
	}
}
#endregion

#region EveryplayReplayButton
public class EveryplayReplayButton : MonoBehaviour
{
	private void OnClick()
	{
		Everyplay.PlayLastRecording();
	}

	/// <summary>
	/// Calcluates angle between tower and target.
	/// </summary>
	/// <returns>The angle to aim, in radians.</returns>
	/// <param name="target">Position of the target</param>
	/// <param name="tower">Position of the tower</param>
	public float Aiming(Vector2 target, Vector2 tower)
	{
		// Where should the tower aim?
		int speed = 2; // Number of cells/second the missiles go
		// Z component of the 2D cross product of target and tower.
		float crossP = (target.x * tower.y) - (target.y * tower.x);
		float lenT = Mathf.Sqrt(target.x * target.x + target.y * target.y);

		// Return the aim angle
		float aim = Mathf.Asin(crossP / (speed * lenT));
		// Asin needs its argument between -1 and 1; otherwise the result is NaN.
		aim += Mathf.Atan2(target.y, target.x);

		return aim;
	}
}
#endregion

#region EveryplayShareButton
public class EveryplayShareButton : MonoBehaviour
{
	private void OnClick()
	{
		Everyplay.ShowSharingModal();
	}
}
#endregion
