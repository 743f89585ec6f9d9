/*
 * Moves the player with CharacterController2D using run, jump and gravity physics. Input comes
 * from MultiInput, and only while MainManager reports play. Jump height comes from
 * GameInformation.JumpPower. Trigger contacts go to Pickups together with the current velocity and
 * status, so it can detect stomps. LateUpdate keeps the body at a fixed z and turns it to match
 * the facing direction.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
	public AudioClip[] jumpClips;

	public float gravity = -25f;

	public float runSpeed = 8f;

	public float groundDamping = 20f;

	public float inAirDamping = 5f;

	public float jumpHeight = 3f;

	/// <summary>
	/// Indexed by GameInformation.JumpPower, capped at the last entry.
	/// </summary>
	public float[] jumpheights = new float[]
	{
		5f,
		5.5f,
		6f,
		7.5f,
		8f
	};

	public float normalizedHorizontalSpeed;

	private CharacterController2D _controller;

	private Pickups _pickups;

	private Animator _animator;

	private RaycastHit2D _lastControllerColliderHit;

	public Vector3 _velocity;

	private MainManager _mainManager;

	private MultiInput multi_input;

	private bool jumpStarted;

	public PlayerStatus status;

	/// <summary>
	/// Written to the z position every LateUpdate, overriding any movement in depth.
	/// </summary>
	public float stickyZ = -0.5f;

	/// <summary>
	/// -1 for left, 1 for right and 0 with no horizontal input; set in Update and read in
	/// LateUpdate.
	/// </summary>
	public int facing_direction;

	/// <summary>
	/// Needs an Animator, CharacterController2D, Pickups and MultiInput on this object, and a
	/// MainManager on the object named EventSystem.
	/// </summary>
	private void Start()
	{
		this._animator = base.GetComponent<Animator>();
		this._controller = base.GetComponent<CharacterController2D>();
		this._pickups = base.GetComponent<Pickups>();
		this.multi_input = base.GetComponent<MultiInput>();
		this._controller.onControllerCollidedEvent += new System.Action<RaycastHit2D>(this.onControllerCollider);
		this._controller.onTriggerEnterEvent += new System.Action<Collider2D>(this.onTriggerEnterEvent);
		this._controller.onTriggerExitEvent += new System.Action<Collider2D>(this.onTriggerExitEvent);
		this._mainManager = GameObject.Find("EventSystem").GetComponent<MainManager>();
		base.GetComponent<CharacterController2D>().doFall = false;
		// For example, JumpPower 2 gives 6, and any value of 4 or more gives 8.
		this.jumpHeight = this.jumpheights[Mathf.Min(GameInformation.JumpPower, this.jumpheights.Length - 1)];
	}

	private void onControllerCollider(RaycastHit2D hit)
	{
		if (hit.normal.y == 1f)
		{
			return;
		}
	}

	private void onTriggerEnterEvent(Collider2D col)
	{
		// Passes the controller's velocity and the player's state, which Pickups uses to decide on
		// a stomp.
		this._pickups.TriggerEnter(col, this._controller.velocity, this.status);
	}

	private void onTriggerExitEvent(Collider2D col)
	{
	}

	private void LateUpdate()
	{
		Vector3 position = base.transform.position;
		position.z = this.stickyZ;
		base.transform.position = position;
		if (this.facing_direction == -1)
		{
			// Rotation about y: 220 degrees for left, 140 for right and 180 with no input.
			base.transform.rotation = Quaternion.AngleAxis(220f, Vector3.up);
		}
		if (this.facing_direction == 1)
		{
			base.transform.rotation = Quaternion.AngleAxis(140f, Vector3.up);
		}
		if (this.facing_direction == 0)
		{
			base.transform.rotation = Quaternion.AngleAxis(180f, Vector3.up);
		}
	}

	private void Update()
	{
		// With no MainManager, or when it is not in play, the player neither moves nor animates.
		if (this._mainManager == null || !this._mainManager.isPlay())
		{
			return;
		}
		this._velocity = this._controller.velocity;
		if (this._controller.isGrounded)
		{
			// Zeroes downward speed on the ground so gravity does not build up between frames.
			this._velocity.y = 0f;
		}
		if (this.multi_input.isAny)
		{
			this._mainManager.HideMission();
		}
		if (this.multi_input.isRight)
		{
			this.normalizedHorizontalSpeed = 1f;
			this.facing_direction = 1;
			if (this._controller.isGrounded)
			{
				this.status = PlayerStatus.running;
			}
		}
		else if (this.multi_input.isLeft)
		{
			this.normalizedHorizontalSpeed = -1f;
			this.facing_direction = -1;
			if (this._controller.isGrounded)
			{
				this.status = PlayerStatus.running;
			}
		}
		else
		{
			this.normalizedHorizontalSpeed = 0f;
			this.facing_direction = 0;
			if (this._controller.isGrounded && this.status != PlayerStatus.idle)
			{
				this.status = PlayerStatus.idle;
			}
		}
		if (!this.jumpStarted && this._controller.isGrounded && this.multi_input.isJump)
		{
			// Gives the launch speed that reaches jumpHeight under gravity. For example, height 6
			// with gravity -25 gives the square root of 300, about 17.3.
			this._velocity.y = Mathf.Sqrt(2f * this.jumpHeight * -this.gravity);
			this._animator.SetTrigger("Jump");
			this._animator.SetBool("Jumping", true);
			this.status = PlayerStatus.jumping;
			this.jumpStarted = true;
			if (this.jumpClips != null && this.jumpClips.Length > 0)
			{
				int index = Random.Range(0, this.jumpClips.Length);
				SoundManagerSelnorio.instance.PlaySingle(this.jumpClips[index]);
			}
		}
		else if (this.jumpStarted && this.multi_input.jumpHold == 0f)
		{
			// Letting go of jump cuts upward speed to at most a tenth of the launch speed, which
			// gives a shorter hop. jumpStarted is cleared so a new jump needs a fresh press.
			this._velocity.y = Mathf.Min(this._velocity.y, 0.1f * Mathf.Sqrt(2f * this.jumpHeight * -this.gravity));
			this.jumpStarted = false;
			if (!this._controller.isGrounded)
			{
				this.status = PlayerStatus.falling;
			}
			this._animator.SetBool("Jumping", false);
		}
		float damping = this._controller.isGrounded ? this.groundDamping : this.inAirDamping;
		// Eases toward the target speed. On the ground at 60 fps, 1/60 times 20 closes about a
		// third of the gap each frame.
		this._velocity.x = Mathf.Lerp(this._velocity.x, this.normalizedHorizontalSpeed * this.runSpeed, Time.deltaTime * damping);
		// Gravity is added after the jump logic, so even a launch frame loses gravity times
		// deltaTime.
		this._velocity.y += this.gravity * Time.deltaTime;
		this._controller.move(this._velocity * Time.deltaTime);
		this._animator.SetFloat("SpeedX", this._velocity.x);
		this._animator.SetFloat("SpeedY", this._velocity.y);
		// A new value from 0 to 19 is sent to the animator every frame.
		this._animator.SetInteger("Random", Random.Range(0, 20));
		this._animator.SetBool("Grounded", this._controller.isGrounded);
	}
}
