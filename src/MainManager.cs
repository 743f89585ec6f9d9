using UnityEngine;

/// <summary>
/// Starts and runs a level: it sits on the EventSystem beside LevelManager and HighscoreManager.
/// </summary>
public class MainManager : MonoBehaviour {

	public GameObject mission;
	public GameObject winScreen;

	LevelManager _levelManager;
	HighscoreManager _highscoreManager;
	bool playing;
	// GameInformation outlives scene loads, so the saved values are read once a run, at its first scene.
	static bool informationLoaded;

	void Start () {
		if (!informationLoaded) {
			LoadInformation.LoadAllInformation();
			informationLoaded = true;
		}
		_levelManager = GetComponent<LevelManager>();
		_highscoreManager = GetComponent<HighscoreManager>();
		_levelManager.prepareLevels();
		// Only a level scene has spawn locations; menus just get the levels loaded.
		if (GameObject.FindGameObjectsWithTag("SpawnLoc").Length == 0) {
			return;
		}
		_levelManager.initLevel(true);
		GameInformation.PlayerCollectedStars = 0;
		GameInformation.CoinsThisLevel = 0;
		GameInformation.ScoreThisLevel = 0;
		GameInformation.PlayerHealth = 100;
		if (mission != null) {
			mission.SetActive(true);
		}
		playing = true;
	}

	public bool isPlay(){
		return playing;
	}

	public void HideMission(){
		if (mission != null) {
			mission.SetActive(false);
		}
	}

	public void showWin(){
		playing = false;
		_levelManager.applyCurrentLevel();
		_levelManager.unlockNextLevel();
		_levelManager.saveLevels();
		if (_highscoreManager != null) {
			_highscoreManager.updateHighscoreIfNeeded();
		}
		SaveInformation.SaveAllInformation();
		if (winScreen == null) {
			return;
		}
		winScreen.SetActive(true);
		WinFeedback feedback = winScreen.GetComponentInChildren<WinFeedback>();
		if (feedback != null) {
			feedback.initFeedback(GameInformation.ScoreThisLevel, GameInformation.CoinsThisLevel, GameInformation.PlayerCollectedStars);
		}
	}

	public void StartPlayLevel(int level, int world){
		LevelDef l = _levelManager.loadLevel(level, world);
		_levelManager.saveLevels();
		SaveInformation.SaveAllInformation();
		Application.LoadLevel(LevelManager.getCurrentSceneName(l));
	}
}
