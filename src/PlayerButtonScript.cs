/*
 * Hides its button in non-debug builds once a player name other than "player", with more than one
 * character, is set.
 */
using System;
using UnityEngine;

public class PlayerButtonScript : MonoBehaviour
{
	private bool isPlayerNameGiven;

	private void Start()
	{
	}

	private void Update()
	{
		// A null name or a one-character name counts as not given, so the button stays visible.
		this.isPlayerNameGiven = (GameInformation.PlayerName != null && GameInformation.PlayerName.Length > 1 && !GameInformation.PlayerName.Equals("player"));
		if (!Debug.isDebugBuild)
		{
			base.gameObject.SetActive(!this.isPlayerNameGiven);
		}
	}
}
