using UnityEngine;

/// <summary>
/// Select player at scene to use controls and sprites at menus coherently
/// </summary>
public class SelectPlayer : MonoBehaviour
{

    /// <summary>
    /// The player icon to swtich its sprite to be the player selected at game options
    /// </summary>
    public LiveIconAnimScript PlayerIcon;
    
    void Start()
    {
        if (PlayerIcon != null)
        {
            // The icon takes the character chosen in the options, so menus show the same player as
            // the game.
            PlayerIcon.characterId = GameInformation.PlayersPlaySelected;
        }
    }

    void Update()
    {

    }
}
