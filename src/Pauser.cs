/*
 * Toggles the game's time scale between 0 and 1 with the P key or the public methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pauser : MonoBehaviour
{
	private bool paused;

	/// <summary>
	/// Time.timeScale is written from the flag every frame, so pause, resume and toggle only take
	/// effect on the next Update.
	/// </summary>
	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.P))
		{
			this.paused = !this.paused;
		}
		if (this.paused)
		{
			Time.timeScale = 0f;
		}
		else
		{
			Time.timeScale = 1f;
		}
	}

	public bool isPaused()
	{
		return this.paused;
	}

	public void pause()
	{
		this.paused = true;
	}

	public void resume()
	{
		this.paused = false;
	}

	public bool toggle()
	{
		this.paused = !this.paused;
		return this.paused;
	}
}
