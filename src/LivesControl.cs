/*
 * Shows the lives count taken from GameInformation and writes every change back to it, clamped to
 * the range 0 to 9.
 */
using UnityEngine;
using UnityEngine.UI;

public class LivesControl : MonoBehaviour
{
	private const int MIN_LIMIT = 0;
	private const int MAX_LIMIT = 9;

	public int Lives = 3;
	public Text livesLabel;
	private int currentValue = -1;
	
	// Use this for initialization
	void Start ()
	{
	
		Lives=GameInformation.Lives;
		updateLives (Lives);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Update redraws only when Lives differs from the last value drawn. increase depends on
		// this, while decrease also redraws at once.
		if (currentValue != Lives) {
			currentValue=updateLives(Lives);
		}
	}

	public  void increase ()
	{
		Lives = Mathf.Clamp (Lives + 1, MIN_LIMIT, MAX_LIMIT);
	}

	public  void decrease ()
	{
		Lives = Mathf.Clamp (Lives - 1, MIN_LIMIT, MAX_LIMIT);
		updateLives (Lives);
	}

	/// <summary>
	/// Also stores the value in GameInformation.Lives, so each redraw keeps the shared count in
	/// step.
	/// </summary>
	int updateLives (int amount)
	{
		if(livesLabel!=null)
		{
			livesLabel.text = string.Format ("{0}", amount);
		}
		GameInformation.Lives = amount;
		return amount;
	}
}
