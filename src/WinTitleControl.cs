/*
 * Sets the win screen title from the level just played, read from the LevelManager on the
 * EventSystem object. A level shows completed when enough stars were collected and more map pieces
 * are found than its level number. Otherwise level 7 shows the world title when the pieces found
 * equal ten per world minus one, for world 2 that is 19. Any other case shows the ended title plus
 * a note about items left.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Win title control.
/// </summary>
public class WinTitleControl : MonoBehaviour {

    LevelManager _levelManager;

	public string label_levelcompleted = "Completed!";
	public string label_ended = "Ended";
    public string label_worldcompleted = "Fabulous!!";

    public Text note;
	public string note_more_to_found = "However, There are still  items to be found here..";

    LevelDef level; 

	// Use this for initialization
	void Start () {
    

        GameObject event_system = GameObject.Find("EventSystem");
        if(event_system!=null)
        {
            _levelManager = event_system.GetComponent<LevelManager>();
            level = _levelManager.getLevel();
        }	
        bool starsCollected = level.required_stars <= level.getStars();
        bool piecesCollected = GameInformation.MapPiecesFound > level.level;
        bool finalMysteryFound = (level.level == 7 && ((GameInformation.WorldLastStarted * 10 - 1) == GameInformation.MapPiecesFound));

		// The note starts hidden and is only shown through setNote in the ended case.
		if (note != null) {
			note.enabled=false;
		}

		
        Text content = this.gameObject.GetComponent<Text>();
        if (content == null)
        {
            return;
        }

        if (piecesCollected && starsCollected)
        {
            content.text = label_levelcompleted;
        }
        else if (finalMysteryFound)
        {
            content.text = label_worldcompleted;
        }
        else
        {
            content.text = label_ended;
            setNote(note_more_to_found);
        }
	}

	/// <summary>
	/// Sets the note.
	/// </summary>
	/// <param name="txt">Text</param>
	void setNote (string txt)
	{
		if (note == null) {
			return;		
		}

		note.text = txt;
		note.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
