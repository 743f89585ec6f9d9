/*
 * Makes a platform break apart once playerOnPlatform is called. Each piece gets a shake animation
 * after a random wait and a FallPieceControl that drops it 400 units after its own random delay.
 * Update moves the pieces each frame and turns off the collider trigger once enough of them are
 * falling. It deactivates the whole platform when every piece has finished. The sound effect plays
 * with probability sfxRandom.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlatformControlFaller : MonoBehaviour
{
	public GameObject colliderTrigger;

	public GameObject[] pieces;

	/// <summary>
	/// The base wait in seconds before any piece starts to fall.
	/// </summary>
	public float delay = 1f;

	/// <summary>
	/// Share of active pieces that must be falling before colliderTrigger is turned off.
	/// </summary>
	public float thressholdPlayerFall = 0.5f;

	private bool doFalling;

	private int[] order;

	/// <summary>
	/// Built by playerOnPlatform; Update reads it only after doFalling has been set there.
	/// </summary>
	private PlatformControlFaller.FallPieceControl[] fallingPieces;

	public AudioClip[] sfxClips;

	public float sfxRandom;

	/// <summary>
	/// Shared by all shaking coroutines, so pieces shake in index order, whichever coroutine
	/// finishes first.
	/// </summary>
	private int pieceIndex;

	private void Start()
	{
		this.order = new int[this.pieces.Length];
		for (int i = 0; i < this.pieces.Length; i++)
		{
			this.order[i] = i;
		}
		PlatformControlFaller.Shuffle<int>(this.order);
	}

	private void Update()
	{
		if (this.doFalling)
		{
			int activeCount = 0;
			int fallingCount = 0;
			bool allEnded = true;
			foreach (PlatformControlFaller.FallPieceControl fallPieceControl in this.fallingPieces)
			{
				if (fallPieceControl != null && fallPieceControl.active)
				{
					fallPieceControl.updateFall();
					activeCount++;
					if (fallPieceControl.isFalling)
					{
						fallingCount++;
					}
					if (!fallPieceControl.ended && allEnded)
					{
						allEnded = false;
					}
				}
			}
			// For example, 4 of 6 pieces falling gives 0.67, which passes the 0.5 threshold. With
			// no active pieces the ratio is NaN and the test fails.
			if ((float)fallingCount / activeCount > this.thressholdPlayerFall && this.colliderTrigger != null)
			{
				this.colliderTrigger.SetActive(false);
			}
			// If there are no active pieces, allEnded stays true and the platform is turned off at
			// once.
			if (allEnded)
			{
				this.doFalling = false;
				base.gameObject.SetActive(false);
			}
		}
	}

	public void playerOnPlatform()
	{
		this.fallingPieces = new PlatformControlFaller.FallPieceControl[this.pieces.Length];
		for (int i = 0; i < this.pieces.Length; i++)
		{
			// One shaking coroutine is started per piece, by name.
			base.StartCoroutine("doStartShaking");
			// Range with int arguments gives 1 to 14, so with a delay of 1 a piece starts falling
			// 1.15 to 3.1 seconds later.
			float delay = UnityEngine.Random.Range(1, 15) * 0.15f + this.delay;
			this.fallingPieces[i] = new PlatformControlFaller.FallPieceControl(this.pieces[i], delay);
		}
		this.playSfx();
		this.doFalling = true;
	}

	private IEnumerator doStartShaking()
	{
		// Waits 0.15 to 2.1 seconds before shaking the next unshaken piece.
		float randomWait = UnityEngine.Random.Range(1, 15) * 0.15f;
		yield return new WaitForSeconds(randomWait);
		if (this.pieceIndex < this.pieces.Length)
		{
			Animator _animator = this.pieces[this.pieceIndex].GetComponent<Animator>();
			// Pieces that are inactive or have no Animator are skipped, but still use up an index.
			if (this.pieces[this.pieceIndex].gameObject.activeInHierarchy && _animator != null)
			{
				_animator.SetTrigger("doShake");
			}
			this.pieceIndex++;
		}
		yield break;
	}

	/// <summary>
	/// Shuffles the array in place by swapping each slot with a random slot at or after it; the
	/// integer Range excludes length.
	/// </summary>
	private static void Shuffle<T>(T[] array)
	{
		int length = array.Length;
		for (int i = 0; i < length; i++)
		{
			int index = UnityEngine.Random.Range(i, length);
			T t = array[index];
			array[index] = array[i];
			array[i] = t;
		}
	}

	public void playSfx()
	{
		// Plays only when sound is on, clips exist and a random roll falls below sfxRandom.
		if (GameInformation.IsSoundOn == 1 && this.sfxClips.Length > 0 && UnityEngine.Random.value < this.sfxRandom)
		{
			int index = UnityEngine.Random.Range(0, this.sfxClips.Length);
			SoundManagerSelnorio.instance.PlaySingle(this.sfxClips[index]);
		}
	}

	/// <summary>
	/// Moves one piece in a straight line from its position to 400 units below it, at a set speed,
	/// starting at a given time.
	/// </summary>
	public class FallPieceControl
	{
		public float speed = 15f;

		public bool active;

		public bool isFalling;

		public bool ended;

		public GameObject target;

		private Vector3 startMarker;

		private Vector3 endMarker;

		private float startTime;

		private float journeyLength;

		public FallPieceControl(GameObject _target, float delay)
		{
			this.target = _target;
			// Falling begins delay seconds after creation.
			this.startTime = Time.time + delay;
			Vector3 position = this.target.transform.position;
			this.startMarker = position;
			position.y -= 400f;
			this.endMarker = position;
			this.journeyLength = Vector3.Distance(this.startMarker, this.endMarker);
			this.active = true;
		}

		public void updateFall()
		{
			if (!this.active)
			{
				return;
			}
			// Before the start time the distance is negative, so Lerp clamps to the start and the
			// piece stays still. At speed 15, covering 400 units takes about 26.7 seconds.
			float distanceFallen = (Time.time - this.startTime) * this.speed;
			float fraction = distanceFallen / this.journeyLength;
			this.target.transform.position = Vector3.Lerp(this.startMarker, this.endMarker, fraction);
			if (fraction >= 1f)
			{
				this.ended = true;
			}
			// A piece counts as falling only after it has moved more than 0.4 units, which is
			// 0.001 of the distance.
			this.isFalling = (fraction > 0.001f);
		}
	}
}
