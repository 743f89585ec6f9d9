/*
 * Keeps a cloud of random particle prefabs around this object. New prefabs are spawned as children
 * at random local offsets inside a radiusX by radiusY box, with a pause between spawns.
 */
using UnityEngine;

public class ParticleStars : MonoBehaviour
{
	public GameObject[] particlePrefabs;

	public float radiusX = 3f;

	public float radiusY = 2.5f;

	public int amount = 3;

	private int waitCounter = 10;

	private void Start()
	{
	}

	private void Update()
	{
		// The counter only counts down while the child count is at or below amount, because of the
		// short-circuit. From 10 it passes the check on the twelfth such frame, and up to amount+1
		// children can exist.
		if (base.gameObject.transform.childCount <= this.amount && this.waitCounter-- < 0)
		{
			this.waitCounter = 10;
			this.spawnParticle();
		}
	}

	private void spawnParticle()
	{
		Vector3 offset = Vector3.zero;
		offset.x = UnityEngine.Random.Range(-this.radiusX, this.radiusX);
		offset.y = UnityEngine.Random.Range(-this.radiusY, this.radiusY);
		// If there are no prefabs nothing spawns, but the counter has already been reset.
		if (this.particlePrefabs != null && this.particlePrefabs.Length > 0)
		{
			int index = UnityEngine.Random.Range(0, this.particlePrefabs.Length);
			GameObject particle = UnityEngine.Object.Instantiate<GameObject>(this.particlePrefabs[index]);
			particle.transform.parent = base.gameObject.transform;
			particle.transform.localPosition = offset;
			particle.transform.localScale = Vector3.one;
			particle.transform.localRotation = Quaternion.identity;
		}
	}
}
