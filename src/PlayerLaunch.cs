using UnityEngine;

[AddComponentMenu("Mech-A-Pult Scripts/Gameplay/Player/Player Launch")]
public class PlayerLaunch : MonoBehaviour
{
	#region Attributes
	/// <summary>
	/// A touch must travel 20% of screen height to count as a swipe; shorter touches do nothing
	/// here.
	/// </summary>
	private const float DRAG_HEIGHT_PERCENT = 0.2f;

	[SerializeField] private float maxPower = 50f;
	[SerializeField] private float powerChangePerSecond = 50f;
	[SerializeField] private float minPower;

	[SerializeField] private float maxAngle = 90f;
	[SerializeField] private float angleChangePerSecond = 25f;
	[SerializeField] private float minAngle;

	private bool angleSet;
	private bool launched;

	private float launchAngle;
	private float power;

	private Vector2 touchStart = Vector2.zero;
	private float touchStartTime;

	[SerializeField]
	[Tooltip("The drag speed for minimum power in inches/second")]
	private float minDragSpeed;

	[Tooltip("The drag speed for maximum power in inches/second")]
	[SerializeField]
	private float maxDragSpeed;

	private bool launchRising = true;
	private bool powerRising = true;
	#endregion

	#region Initialization Functions
	private void Awake()
	{
		InitializeLaunch();
	}

	private void Start()
	{
		GameEventManager.Reset += GameEventManager_Reset;
		GameEventManager.LaunchPad += GameEventManager_LaunchPad;
	}

	private void OnDestroy()
	{
		GameEventManager.Reset -= GameEventManager_Reset;
		GameEventManager.LaunchPad -= GameEventManager_LaunchPad;
	}
	#endregion

	#region Update Function
	private void Update()
	{
		// Input is ignored while a tutorial is open or once launched, until Reset or LaunchPad
		// clears it.
		if (!SettingsManager.howToPlayShowing && !launched)
		{
			// Key press launch
			if (Input.GetKeyDown(KeyCode.Space))
			{
				Launch();
			}

			// Angle is locked after a tap, then power cycles
			if (angleSet)
			{
				// Power ping-pongs between minPower and maxPower, clamped at each end before
				// reversing.
				if (powerRising)
				{
					power += powerChangePerSecond * Time.deltaTime;
					if (power >= maxPower)
					{
						power = maxPower;
						powerRising = false;
					}
				}
				else
				{
					power -= powerChangePerSecond * Time.deltaTime;
					if (power <= minPower)
					{
						power = minPower;
						powerRising = true;
					}
				}
			}
			else
			{
				// Until a tap locks it, the angle ping-pongs between minAngle and maxAngle.
				if (launchRising)
				{
					launchAngle += angleChangePerSecond * Time.deltaTime;
					if (launchAngle >= maxAngle)
					{
						launchAngle = maxAngle;
						launchRising = false;
					}
				}
				else
				{
					launchAngle -= angleChangePerSecond * Time.deltaTime;
					if (launchAngle <= minAngle)
					{
						launchAngle = minAngle;
						launchRising = true;
					}
				}
			}
			
			// Swipe/click to lock in angle and power
			if (Input.touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);
				if (touch.phase == TouchPhase.Began)
				{
					touchStart = touch.position;
					touchStartTime = Time.time;
				}
				else if (touch.phase == TouchPhase.Ended)
				{
					Vector2 direction = touch.position - touchStart;

					// See if it's a swipe or a tap
					if (direction.magnitude >= Screen.height * DRAG_HEIGHT_PERCENT)
					{
						// It's a swipe
						// Calculate drag speed
						float dragSpeed = 0f;
						if (Screen.dpi > 0f)
						{
							// Swipe speed in inches per second, e.g. 600 px at 300 dpi over 0.5 s
							// gives 4. A zero dpi leaves it 0 and the swipe launches only if
							// minDragSpeed is 0 or less.
							dragSpeed = (direction.magnitude / Screen.dpi) / (Time.time - touchStartTime);
						}

						// Power speed must be greater than the minimum power speed
						if (dragSpeed >= minDragSpeed)
						{
							// Don't exceed max drag speed
							dragSpeed = Mathf.Min(maxDragSpeed, dragSpeed);

							// Calculate resultant power based on the drag speed, put into range of powers
							float percent = (dragSpeed - minDragSpeed) / (maxDragSpeed - minDragSpeed);
							// Linear map of drag speed onto the power range, e.g. min 2, max 10,
							// speed 6 gives 50% and, with powers 0 to 50, a power of 25.
							float resultantPower = (percent * (maxPower - minPower)) + minPower;

							// Calculate angle, bound it
							float resultantAngle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
							// Atan2 gives -180 to 180, so a downward or backward swipe is pinned
							// to the nearest bound.
							resultantAngle = Mathf.Clamp(resultantAngle, minAngle, maxAngle);

							// Launch
							Launch(resultantAngle, resultantPower);
						}
					}
				}
			}
		}
	}
	#endregion

	#region Initialization Function
	/// <summary>Initialize/reset the angle and power values</summary>
	private void InitializeLaunch()
	{
		launchRising = true;
		powerRising = true;
		angleSet = false;
		launched = false;
		// Both cycles restart from their minimum and rise first.
		power = minPower;
		launchAngle = minAngle;
	}
	#endregion

	#region Launch Functions
	/// <summary>Launcher's default launch function, to be used after tap</summary>
	public void Launch()
	{
		if (angleSet)
		{
			launched = true;
			// Second call launches with the cycled angle and power; the first call only locks the
			// angle.
			GameEventManager.TriggerLaunch(launchAngle, power);
		}
		else
		{
			angleSet = true;
		}
	}

	/// <summary>Can be used to launch the player with given angle and power attributes</summary>
	/// <param name="launchAngle">Angle of launch in degrees</param>
	/// <param name="power">Power of the launch in pounds</param>
	private void Launch(float launchAngle, float power)
	{
		launched = true;

		GameEventManager.TriggerLaunch(launchAngle, power);
	}
	#endregion

	#region Game Event Handlers
	private void GameEventManager_Reset()
	{
		InitializeLaunch();
	}

	private void GameEventManager_LaunchPad()
	{
		InitializeLaunch();
	}
	#endregion

	#region Properties
	/// <summary>Gets the launch angle in degrees</summary>
	public float LaunchAngle { get { return launchAngle; } }

	/// <summary>Gets the launch power in pounds</summary>
	public float LaunchPower { get { return power; } }

	/// <summary>Gets the maximum power</summary>
	public float MaxPower { get { return maxPower; } }

	/// <summary>Gets the power percentage from 0-100</summary>
	public float AdjustedPower { get { return (power - minPower) * (100f / (maxPower - minPower)); } }
	#endregion
}
