/*
 * Options button. A click disables its collider and key binding, plays its sound, broadcasts
 * OnDisplayOptions and shows the options panel. OnHideOptions or OptionKeyboardActive(true) turns
 * input back on and resets the button to Normal; OptionKeyboardActive(false) only disables the key
 * binding.
 */
using UnityEngine;
using MelreRex;

public class UIOptions : MonoBehaviour
{
    [SerializeField]
    private UIPanel optionPanel;

    private UIPlaySound sound;
    private UIButton button;
	private UIKeyBinding keyBinding;

	void Awake()
    {
		this.sound = GetComponent<UIPlaySound>();
		this.button = GetComponent<UIButton>();
		this.keyBinding = GetComponent<UIKeyBinding>();
		// Listeners are added in Awake and removed in OnDestroy, so they stay registered while the
		// object is disabled.
		Messenger<bool>.AddListener("OptionKeyboardActive", this.OnOptionKeyboardActive);
		Messenger.AddListener("OnHideOptions", this.OnHideOptions);
	}

	void OnDestroy() {
		Messenger<bool>.RemoveListener("OptionKeyboardActive", this.OnOptionKeyboardActive);
		Messenger.RemoveListener("OnHideOptions", this.OnHideOptions);
	}

	void OnOptionKeyboardActive(bool value) {
		this.keyBinding.enabled = value;

		if (value) {
			this.collider.enabled = true;
			this.keyBinding.enabled = true;
			this.button.state = UIButtonColor.State.Normal;
		}
	}

    void OnClick()
    {
		this.collider.enabled = false;
		this.keyBinding.enabled = false;
        this.sound.Play();

        Messenger.Broadcast("OnDisplayOptions", MessengerMode.DONT_REQUIRE_LISTENER);
        UIWindow.Show(this.optionPanel);
    }

	void OnHideOptions() {
		this.OnOptionKeyboardActive(true);
	}
}
