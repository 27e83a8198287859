/*
 * Sets a level button's "New" and "Completed" labels from the game manager's completion status for
 * the level named by the sibling SelectLevel. For finished levels it also writes the level's high
 * gold amount into the completed label. Labels left unassigned in the inspector are found by child
 * name in Awake, before Start reads them.
 */
using UnityEngine;

[RequireComponent(typeof(SelectLevel))]
public class MarkLabels : MonoBehaviour
{
    [SerializeField] private UILabel newLabel;
    [SerializeField] private UILabel finishedLabel;

    private SelectLevel selectLevel;

    private void Awake()
    {
        selectLevel = GetComponent<SelectLevel>();

        // Falls back to the child named "New"; if no such child exists, FindChild returns null and
        // the GetComponent call on it throws.
        if (newLabel == null)
        {
            newLabel = transform.FindChild("New").GetComponent<UILabel>();
        }
        if (finishedLabel == null)
        {
            finishedLabel = transform.FindChild("Completed").GetComponent<UILabel>();
        }
    }

    private void Start()
    {
        GameManager.LevelStatus status = GameManager.Instance.GetLevelCompletionStatus(selectLevel.LevelName);
        // Any status other than STARTED or FINISHED shows only the "New" label.
        switch (status)
        {
            case GameManager.LevelStatus.STARTED:
                newLabel.enabled = false;
                finishedLabel.enabled = false;
                break;
            case GameManager.LevelStatus.FINISHED:
                newLabel.enabled = false;
                SetCompletedGoldAmount();
                finishedLabel.enabled = true;
                break;
            default:
                newLabel.enabled = true;
                finishedLabel.enabled = false;
                break;
        }
    }

    private void SetCompletedGoldAmount()
    {
        // For example, a high amount of 1200 makes the label read "Score : 1200".
        finishedLabel.text = string.Format("Score : {0}", GoldHighValue.Instance.GetHighGoldAmount(selectLevel.LevelName));
    }
}
