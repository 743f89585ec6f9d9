/*
 * Drives a hidden pickup spot. While the player is within distanceToAwake it shows a Shiner child
 * and replays its particle systems after random delays. showPickupItem ends this search and spawns
 * the pickupItemUI prefab above the spot. A coin prefab may be spawned twice, depending on the
 * gold multiplier level.
 */
using System;
using UnityEngine;

public class PickupControl : MonoBehaviour
{
	public const int UNDEFINED = 0;

	public const int PICKUP_STAR = 1;

	public const int PICKUP_LIFE = 2;

	public const int PICKUP_HEALTH = 3;

	public const int PICKUP_COIN = 4;

	public const int PICKUP_TREASURE = 7;

	public const int PICKUP_MAPPIECE = 8;

	public GameObject pickupItemUI;

	/// <summary>
	/// Indexed by GameInformation.GoldPlier, capped at the last entry; each value is the chance of
	/// a second coin.
	/// </summary>
	public float[] goldplierChances = new float[]
	{
		0f,
		0.2f,
		0.3f,
		0.4f,
		0.5f
	};

	public float distanceToAwake = 10f;

	/// <summary>
	/// Once set by showPickupItem, Update stops doing anything.
	/// </summary>
	private bool searchCompleted;

	private GameObject player;

	private ParticleSystem[] particles;

	private GameObject shiner;

	/// <summary>
	/// Shared by all particle systems; it counts down only while one of them is stopped.
	/// </summary>
	private int delay = 10;

	private void Start()
	{
		this.player = GameObject.Find("Player");
		// Start needs a child named Shiner; Update and showPickupItem use it without a null check.
		this.shiner = base.transform.Find("Shiner").gameObject;
		this.particles = base.gameObject.GetComponentsInChildren<ParticleSystem>();
	}

	private void Update()
	{
		if (this.searchCompleted)
		{
			return;
		}
		// If no player is found, the code falls through and shows the shiner anyway, searching for
		// the player again each frame.
		if (this.player != null && this.player.activeInHierarchy)
		{
			if (Vector3.Distance(base.transform.position, this.player.transform.position) > this.distanceToAwake)
			{
				this.shiner.SetActive(false);
				return;
			}
		}
		else
		{
			this.player = GameObject.Find("Player");
		}
		this.shiner.SetActive(true);
		foreach (ParticleSystem particleSystem in this.particles)
		{
			if (particleSystem != null && particleSystem.isStopped && this.delay-- < 0)
			{
				particleSystem.Play();
				// The next wait is a multiple of 40 between 0 and 360 counts, because the integer
				// Range excludes 10.
				this.delay = 40 * UnityEngine.Random.Range(0, 10);
			}
		}
	}

	public void showPickupItem()
	{
		this.searchCompleted = true;
		this.shiner.SetActive(false);
		Vector3 position = base.transform.position;
		position.y += 1.5f;
		Vector3 besidePosition = position;
		besidePosition.x += 0.4f;
		// The continue position is stored even when no prefab is set.
		GameInformation.PlayerContinuePosition = base.gameObject.transform.position;
		if (this.pickupItemUI == null)
		{
			return;
		}
		if (this.pickupItemUI.GetComponent<PickupCoin>() != null)
		{
			// For example, GoldPlier 7 is capped to index 4, giving a 0.5 chance of a second coin
			// 0.4 to the right.
			int goldLevel = Mathf.Min(GameInformation.GoldPlier, this.goldplierChances.Length - 1);
			if (UnityEngine.Random.value < this.goldplierChances[goldLevel])
			{
				UnityEngine.Object.Instantiate(this.pickupItemUI, position, Quaternion.identity);
				GameObject secondCoin = UnityEngine.Object.Instantiate(this.pickupItemUI, besidePosition, Quaternion.identity) as GameObject;
				// The second coin gives no points, so the bonus adds coins but not score.
				secondCoin.GetComponent<PickupCoin>().points = 0;
				return;
			}
		}
		UnityEngine.Object.Instantiate(this.pickupItemUI, position, Quaternion.identity);
	}
}
