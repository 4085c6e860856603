using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#if UNITY_EDITOR
using UnityEditor;
#endif

[AddComponentMenu("Mech-A-Pult Scripts/Gameplay/Player/Player")]
public class GamePlayer : MonoBehaviour
{
	#region Attributes
	[SerializeField] [Range(0f, 1f)] private float elasticity;
	[SerializeField] private float minBounce;
	[SerializeField] private float stopThreshold = 0.025f;
	[SerializeField] private float stopTime = 1f;
	[SerializeField] private Rigidbody[] rigidbodies;
	[SerializeField] private AudioClip[] hitSounds;
	private Transform launcherParent;
	private float distanceTraveled;
	private float startX;
	private bool launched;
	private bool itemStop;
	private bool stopTest;
	private float stopTestTime;
	private bool gliding;
	private float glideSpeed;
	private Animator anim;
	private RagdollAnim ragAnim;
	private List<int> glideIDs = new List<int>();
	[HideInInspector] public float powerMultiplier = 1f;
	#endregion

	#region Initialization Functions
	private void Awake()
	{
		launcherParent = GameObject.FindGameObjectWithTag("LauncherSocket").transform;

		transform.parent = launcherParent;
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		startX = transform.position.x;

		anim = GetComponent<Animator>();
		ragAnim = GetComponent<RagdollAnim>();
	}

	private void Start()
	{
		GameEventManager.GameEnd += GameEventManager_GameEnd;
		GameEventManager.Reset += GameEventManager_Reset;
		GameEventManager.LaunchPad += GameEventManager_LaunchPad;
		GameEventManager.BlackHoleStart += GameEventManager_BlackHoleStart;
		GameEventManager.BlackHoleEnd += GameEventManager_BlackHoleEnd;

		glideIDs = EquipmentSystem.GlideIDs();
	}

	private void OnDestroy()
	{
		GameEventManager.GameEnd -= GameEventManager_GameEnd;
		GameEventManager.Reset -= GameEventManager_Reset;
		GameEventManager.LaunchPad -= GameEventManager_LaunchPad;
		GameEventManager.BlackHoleStart -= GameEventManager_BlackHoleStart;
		GameEventManager.BlackHoleEnd -= GameEventManager_BlackHoleEnd;
	}
	#endregion

	#region Update Functions
	private void Update()
	{
		distanceTraveled = transform.position.x - startX;

		#region Achievements
		if (transform.position.y >= 100f)
		{
			Toolbox.Achievements.AddAcheievement(142);	// Air Supply
		}
		#endregion

		#region Stopped Test
		if (stopTest)
		{
			if (rigidbody.velocity.magnitude < stopThreshold && !itemStop && launched && !gliding)
			{
				stopTestTime += Time.deltaTime;

				if (stopTestTime >= stopTime)
				{
					GameEventManager.TriggerGameEnd();
				}
			}
			else
			{
				stopTest = false;
			}
		}

		if (rigidbody.velocity.magnitude < stopThreshold && launched && !itemStop && !stopTest && !gliding)
		{
			stopTest = true;
			stopTestTime = 0f;
		}
		#endregion

		#region Player in Abyss
		if (transform.position.y < -5f && launched)
		{
			GameEventManager.TriggerGameEnd();
		}
		#endregion
	}
	#endregion

	#region FixedUpdate Functions
	private void FixedUpdate()
	{
		#region Too Slow Test
		if (rigidbody.velocity.magnitude < minBounce)
		{
			Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Floor"), LayerMask.NameToLayer("Player"));
		}
		else if (rigidbody.velocity.magnitude >= minBounce + 5f)
		{
			Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Floor"), LayerMask.NameToLayer("Player"), false);
		}
		#endregion

		if (rigidbody.velocity.x < 0f && !rigidbody.isKinematic)
		{
			rigidbody.velocity = new Vector3(0f, rigidbody.velocity.y, 0f);
		}
		if (gliding)
		{
			rigidbody.MovePosition(new Vector3(rigidbody.position.x, rigidbody.position.y, 0f) + Vector3.right * glideSpeed * Time.deltaTime);
		}
		else if (launched && !itemStop)
		{
			transform.position = new Vector3(rigidbody.position.x, rigidbody.position.y, 0f);
		}
	}
	#endregion

	#region Collision Functions
	private void OnCollisionEnter(Collision coll)
	{
		if (!rigidbody.isKinematic && coll.gameObject.layer == LayerMask.NameToLayer("Floor"))
		{
			SetVelocity(coll.relativeVelocity, elasticity, VelocityDirection.Default);
			if (SettingsManager.SoundFXOn)
			{
				audio.PlayOneShot(hitSounds[Random.Range(0, hitSounds.Length)]);
			}
		}
	}
	#endregion

	// Launches the player at the specified angle with the specified power
	public void Launch(float angle, float power)
	{
		anim.SetBool("DasBoot", false);

		// Unparent from the launcher and make the player's rigidbodies nonkinematic
		transform.parent = null;
		SetKinem(false);

		// Add force
		foreach (Rigidbody body in rigidbodies)
		{
			body.AddForce(new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad), 0f) * power * powerMultiplier, ForceMode.Impulse);
		}
		launched = true;
	}

	// Sets the velocity of the player with an elasticity and direction modifiers
	public void SetVelocity(Vector3 c_velocity, float c_elasticity = 1f, VelocityDirection direction = VelocityDirection.Default)
	{
		if (!rigidbody.isKinematic)
		{
			Vector3 newVelocity = Vector3.zero;
			switch (direction)
			{
				case VelocityDirection.Default:
					newVelocity = new Vector3(Mathf.Abs(c_velocity.x), c_velocity.y, 0f) * c_elasticity;
					break;

				case VelocityDirection.Down:
					newVelocity = new Vector3(Mathf.Abs(c_velocity.x), -Mathf.Abs(c_velocity.y), 0f) * c_elasticity;
					break;

				case VelocityDirection.Up:
					newVelocity = new Vector3(Mathf.Abs(c_velocity.x), Mathf.Abs(c_velocity.y), 0f) * c_elasticity;
					break;
			}

			foreach (Rigidbody body in rigidbodies)
			{
				body.velocity = newVelocity;
			}
		}
	}

	// Sets player kinematic
	public void SetKinem(bool kinematic)
	{
		if (!kinematic)
		{
			anim.Play("Ragdoll");
			anim.enabled = false;
		}

		foreach (Rigidbody body in rigidbodies)
		{
			body.isKinematic = kinematic;
		}
	}
	
	// Runs an animation and stops the player from moving
	public void AnimStop(string animBool)
	{
		itemStop = true;
		anim.SetBool(animBool, true);
		anim.enabled = true;
		SetKinem(true);
	}

	// Stops animation, no movement stops
	public void UnStop()
	{
		itemStop = false;
		anim.enabled = false;
		anim.Play("Ragdoll");
		anim.SetBool("Acid", false);
		anim.SetBool("Magnet", false);
	}

	// Stops the player from moving for a certain time
	public void Pause(float time, Vector3 c_velocity, float c_elasticity = 1f, VelocityDirection direction = VelocityDirection.Default)
	{
		itemStop = true;
		rigidbody.isKinematic = true;

		StartCoroutine(PauseTime(time, c_velocity, c_elasticity, direction));
	}

	/// <summary>
	/// Glides the player at a certain speed for a time.
	/// </summary>
	/// <param name="speed">Speed of glide, in in/sec</param>
	/// <param name="time">Time of glide, in seconds</param>
	public void Glide(float speed, float time)
	{
		rigidbody.isKinematic = true;
		anim.Play("Ragdoll");
		anim.SetBool("Gliding", true);
		anim.SetInteger("GlideID", glideIDs[Random.Range(0, glideIDs.Count)]);
		ragAnim.StartAnim();
		glideSpeed = speed;
		gliding = true;
		StartCoroutine("GlideTime", time);
	}

	public void GlideInterrupt()
	{
		if (gliding)
		{
			StopCoroutine("GlideTime");
			gliding = false;
			anim.SetBool("Gliding", false);
			anim.SetInteger("GlideID", 0);
			rigidbody.isKinematic = false;
			anim.Play("Ragdoll");
			anim.enabled = false;
			rigidbody.velocity = Vector3.right * glideSpeed;
		}
	}

	/// <summary>
	/// Adds velocity to the player
	/// </summary>
	/// <param name="boost">Vector for speed boost</param>
	public void Boost(Vector2 boost)
	{
		Vector3 finalVelocity = new Vector3(boost.x + rigidbody.velocity.x, Mathf.Max(boost.y, rigidbody.velocity.y + boost.y), 0f);
		SetVelocity(finalVelocity, 1f, VelocityDirection.Up);
	}

	public bool CanGlideBoost()
	{
		return launched && !itemStop && !gliding && !rigidbody.isKinematic;
	}

	#region IEnumerators
	private IEnumerator PauseTime(float time, Vector3 c_velocity, float c_elasticity, VelocityDirection direction)
	{
		yield return new WaitForSeconds(time);

		rigidbody.isKinematic = false;
		SetVelocity(c_velocity, c_elasticity, direction);
		itemStop = false;
	}

	private IEnumerator GlideTime(float time)
	{
		yield return new WaitForSeconds(time);

		gliding = false;
		anim.SetBool("Gliding", false);
		anim.SetInteger("GlideID", 0);
		rigidbody.isKinematic = false;
		anim.Play("Ragdoll");
		anim.enabled = false;
		rigidbody.velocity = Vector3.right * glideSpeed;
	}
	#endregion

	#region Game Event Handlers
	private void GameEventManager_GameEnd()
	{
		SetKinem(true);
		launched = false;
		stopTest = false;

		RandomStats.LifetimeDistance += distanceTraveled;	// Add to lifetime distance

		#region Achievements
		if (distanceTraveled <= 10f)
		{
			Toolbox.Achievements.AddAcheievement(116);	// Snail Race
		}
		if (distanceTraveled >= 1000f)
		{
			Toolbox.Achievements.AddAcheievement(117);	// Super Soarer
		}
		if (distanceTraveled >= 2500f)
		{
			Toolbox.Achievements.AddAcheievement(118);	// Great Scott!
		}
		if (distanceTraveled >= 5280f)
		{
			Toolbox.Achievements.AddAcheievement(119);	// Mile High
		}
		if (distanceTraveled >= 10000f)
		{
			Toolbox.Achievements.AddAcheievement(120);	// World Beater
		}
		#endregion
	}

	private void GameEventManager_Reset()
	{
		transform.parent = launcherParent;
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;

		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Floor"), LayerMask.NameToLayer("Player"), false);
	

		anim.SetBool("LaunchPrep", true);
		anim.enabled = true;
	}

	private void GameEventManager_LaunchPad()
	{
		// Stop player from moving forward
		SetKinem(true);
		launched = false;

		// Prepare for launch
		anim.SetBool("DasBoot", true);
		ragAnim.StartAnim();
	}

	private void GameEventManager_BlackHoleStart(GameObject obj)
	{
		glideSpeed = rigidbody.velocity.x;
		rigidbody.isKinematic = true;
		gliding = true;
	}

	private void GameEventManager_BlackHoleEnd()
	{
		gliding = false;
		rigidbody.isKinematic = false;
		rigidbody.velocity = Vector3.right * glideSpeed;
	}
	#endregion

	#region Properties
	public float Distance { get { return Mathf.Max(distanceTraveled, 0f); } }

	public float Elasticity
	{
		get { return elasticity; }
		set
		{
			elasticity = value;
			
			if (elasticity < 0)	elasticity = 0;
			if (elasticity > 1)	elasticity = 1;
		}
	}

	public float GlideSpeed { get { return glideSpeed; } }
	#endregion
}
