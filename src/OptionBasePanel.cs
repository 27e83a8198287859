/*
 * Each time the panel is enabled, broadcasts a game pause and passes its two close flags to the
 * done button, so that button resumes play and fires a hide event as this panel is set to.
 */
using UnityEngine;

public class OptionBasePanel : MonoBehaviour
{
    [SerializeField]
    private OptionDone optionDoneButton;
    public bool resumeGameOnClose;
    public bool fireHideEventOnClose;

    private void OnEnable()
    {
        Messenger.Broadcast("OnGamePause", MessengerMode.DONT_REQUIRE_LISTENER);
        optionDoneButton.resumeGameOnClick = resumeGameOnClose;
        optionDoneButton.fireHideEvent = fireHideEventOnClose;
    }
}
