/*
 * Keeps the local high score and syncs it with a remote leaderboard through WWW requests run as
 * coroutines. A higher score raises GameInformation.HighScore and starts an upload for named
 * players. Either the upload's response or a delayed download is parsed into LeaderboardData
 * entries and passed to the CanvasLeadboardControl on the callback object. Failures are only
 * logged, and only in debug builds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

public class HighscoreManager : MonoBehaviour {
	
	/// <summary>
	/// When null, entries are parsed but not delivered.
	/// </summary>
	public GameObject callback;
	/// <summary>
	/// Address of the leaderboard server.
	/// </summary>
	public string leaderboardUrl = "http://dreamlo.com/lb/";
	private List<LeaderboardData> leaderboardlist;


	/// <summary>
	/// Returns true only when an upload starts. The high score is raised even for unnamed players,
	/// so a second call with the same score returns false.
	/// </summary>
	public bool updateHighscoreIfNeeded()
	{
		if(GameInformation.Score<=GameInformation.HighScore)
		{
			return false;
		}
		if(Debug.isDebugBuild)
			Debug.Log("new highscore="+GameInformation.Score);
		GameInformation.HighScore = GameInformation.Score;

		var isNamed = GameInformation.PlayerName!=null && GameInformation.PlayerName.Length>0 && !GameInformation.PlayerName.Equals("player");
		if(!isNamed){
			return false;
		}
		if(Debug.isDebugBuild)
			Debug.Log("ok try to upload the score");
		StartCoroutine("doUpload");

		return true;
	}

		

		

	public void updateHighscoreNow()
	{
		StartCoroutine("doUpload");
	}
	
	public void deletePlayerNow()
	{
		StartCoroutine("doDeletePlayer");
	}
	
	IEnumerator doUpload()
	{
		// The path segments carry the GUID, high score, selected character and player name, in
		// that order.
		var url = String.Format(leaderboardUrl+"YOUR_DREAMLO_PRIVATE_CODE/add-json/{0}/{1}/{2}/{3}",GameInformation.GUID,GameInformation.HighScore,GameInformation.PlayersPlaySelected,GameInformation.PlayerName);
		
		// This check also rejects the debug name. In that case the leaderboard is downloaded, so
		// the callback still receives data.
		var isNamed = GameInformation.PlayerName!=null && GameInformation.PlayerName.Length>0 && !GameInformation.PlayerName.Equals("player")
			&& !GameInformation.PlayerName.Equals(GameInformation.DEBUG_PLAYERNAME);
		if(!isNamed){
			if(Debug.isDebugBuild)
				Debug.Log("not uploaded, no playername");
			downloadHighscores(0.1f);
			yield break;
		}

		var www = new WWW(url);
		if(Debug.isDebugBuild)
		Debug.Log("www created: add-json");
		yield return www;
		
		try
		{
			if(www.error == null)
			{
				// The upload's response body is parsed as leaderboard data.
				HandleDownloadData(www.text);
			}
			else
			{
				if(Debug.isDebugBuild)
					Debug.Log("WWW Error: "+ www.error);
			}    
		}
		catch(System.IO.IOException e)
		{
			if(Debug.isDebugBuild)
				Debug.Log("Error: " + e.Message);
		}

	}
	
	IEnumerator doDeletePlayer()
	{
		var url = String.Format(leaderboardUrl+"YOUR_DREAMLO_PRIVATE_CODE/delete/{0}",GameInformation.GUID);
		
		var www = new WWW(url);
		if(Debug.isDebugBuild)
			Debug.Log("www created: delete");
		yield return www;
		if(Debug.isDebugBuild)
		Debug.Log("after yield w");
		if(www.error!=null && Debug.isDebugBuild)
		{
			Debug.Log("error");
			Debug.Log(www.error.ToString());
		}
		
	}
	
	
	public void downloadHighscores(float waitDelay)
	{
		// Cleared here, so a failed download leaves an empty list instead of older entries.
		leaderboardlist = new List<LeaderboardData>();
		
		var url = leaderboardUrl+"YOUR_DREAMLO_PUBLIC_CODE/json";
		var www = new WWW(url);
		
		StartCoroutine(WaitForRequest(www,waitDelay));
		
		
	}
	
	IEnumerator WaitForRequest(WWW www, float delayed)
	{
		
		// The request is already running from its creation; only its handling is delayed.
		yield return new WaitForSeconds(delayed);
		
		yield return www;
		
		try
		{
			if(www.error == null)
			{
				HandleDownloadData(www.text);
			}
			else
			{
				if(Debug.isDebugBuild)
				Debug.Log("WWW Error: "+ www.error);
			}    
		}
		catch(System.IO.IOException e)
		{
			if(Debug.isDebugBuild)
				Debug.Log("Error: " + e.Message);
		}
	}

	private void HandleDownloadData(string data)
	{
		try
		{
			

			IDictionary dict = Json.Deserialize(data) as IDictionary;
			// Expects the nesting dreamlo, then leaderboard, then entry. A missing level throws,
			// the outer catch logs it, and the callback is not called.
			IDictionary<string,object> dreamloDic =  dict["dreamlo"] as Dictionary<string,object>;
			IDictionary<string,object> leaderboardDic =  dreamloDic["leaderboard"] as Dictionary<string,object>;
			IList<object> leaderEntries = (IList<object>)leaderboardDic["entry"];
			leaderboardlist = new List<LeaderboardData>();
			foreach(IDictionary<string,object> leader in leaderEntries)
			{
				// A malformed entry is logged and skipped, and the remaining entries are still
				// delivered.
				try
				{
					LeaderboardData entry = new LeaderboardData();
					// The name field holds the GUID and the text field the display name, matching
					// their positions in the upload URL.
					entry.guid=leader["name"].ToString();
					entry.name=leader["text"].ToString();
					entry.score=leader["score"].ToString();
					entry.seconds=leader["seconds"].ToString();
					entry.date=leader["date"].ToString();
					entry.text=leader["text"].ToString();
					
					leaderboardlist.Add(entry);
				}catch(Exception e)
				{
					if(Debug.isDebugBuild)
						Debug.Log("Error: " + e.Message);
				}
				;
			}
			
			if(callback!=null)
				callback.GetComponent<CanvasLeadboardControl>().OnLeaderBoardData(leaderboardlist);
		}
		catch(Exception e)
		{
			if(Debug.isDebugBuild)
				Debug.Log("Error: " + e.Message);
			
		}
		
	}

}
