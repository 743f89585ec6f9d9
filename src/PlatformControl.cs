/*
 * Tracks a player standing on a platform and drives the parent's Animator triggers.
 * onPlayerAtPlatform returns how far the platform moved since the previous call, and Update
 * detects when the player has left by counting frames without contact.
 */
using UnityEngine;

public class PlatformControl : MonoBehaviour
{
	public GameObject parent;

	private bool isPlayerOnPlatform;

	private bool isStillOnPlatform;

	/// <summary>
	/// A value of -1 means no countdown is running; other values are frames left before the player
	/// counts as off the platform.
	/// </summary>
	private int stillOnPlatform = -1;

	private Vector3 previousPos = Vector3.zero;

	private void Start()
	{
		if (this.parent != null)
		{
		}
	}

	private void Update()
	{
		// After each contact the next Update resets the countdown to 35, so the 50 set on contact
		// is never counted down. The off-platform trigger fires 35 frames after the last contact.
		if (this.isStillOnPlatform)
		{
			this.stillOnPlatform = 35;
			this.isStillOnPlatform = false;
			return;
		}
		if (this.stillOnPlatform < 0)
		{
			return;
		}
		this.stillOnPlatform--;
		if (this.stillOnPlatform == 0)
		{
			this.isPlayerOnPlatform = false;
			this.stillOnPlatform = -1;
			// Parent is not null here, because the countdown is only armed after
			// onPlayerAtPlatform's parent check.
			Animator animator = this.parent.GetComponent<Animator>();
			if (animator != null)
			{
				animator.SetTrigger("offPlatform");
				animator.SetBool("leftPlatform", true);
			}
		}
	}

	public Vector3 onPlayerAtPlatform(CharacterController2D characterCtrl2d)
	{
		if (this.parent == null)
		{
			return Vector3.zero;
		}
		Animator animator = this.parent.GetComponent<Animator>();
		if (animator != null)
		{
			animator.SetBool("leftPlatform", false);
		}
		this.stillOnPlatform = 50;
		this.isStillOnPlatform = true;
		if (!this.isPlayerOnPlatform)
		{
			this.isPlayerOnPlatform = true;
			// On first contact the stored position is the current one, so that call returns zero
			// movement.
			this.previousPos = base.gameObject.transform.position;
			if (animator != null)
			{
				animator.SetTrigger("onPlatform");
			}
		}
		Vector3 position = base.gameObject.transform.position;
		// This is the platform's movement since the last call during the same stay.
		Vector3 result = position - this.previousPos;
		this.previousPos = position;
		return result;
	}
}
