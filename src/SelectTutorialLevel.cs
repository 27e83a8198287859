/*
 * On click, broadcasts "LevelSelected" with the inspector's level name and sets the game manager's
 * level title to "Tutorial".
 */
using UnityEngine;

public class SelectTutorialLevel : MonoBehaviour
{
    [SerializeField] private string levelName;

    private void OnClick()
    {
        Messenger<string>.Broadcast("LevelSelected", levelName);
        GameManager.Instance.LevelTitle = "Tutorial";
    }
}
