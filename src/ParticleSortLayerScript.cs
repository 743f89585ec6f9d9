/*
 * Moves the renderer of this object's particle system to the sorting layer named in layername when
 * the object starts.
 */
using UnityEngine;

public class ParticleSortLayerScript : MonoBehaviour
{
	public string layername = "Foreground";

	private void Start()
	{
		base.GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = this.layername;
	}

	private void Update()
	{
	}
}
