/*
 * Mutes the attached AudioSource whenever GameInformation.IsMusicOn is 0, and does nothing if
 * there is no AudioSource.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
	private AudioSource audioSource;

	private void Awake()
	{
		this.audioSource = base.GetComponent<AudioSource>();
		if (this.audioSource != null)
		{
			this.audioSource.mute = (GameInformation.IsMusicOn == 0);
		}
	}

	/// <summary>
	/// Applies the flag again every frame, so a change to the music setting takes effect at once.
	/// </summary>
	private void Update()
	{
		if (this.audioSource != null)
		{
			this.audioSource.mute = (GameInformation.IsMusicOn == 0);
		}
	}
}
