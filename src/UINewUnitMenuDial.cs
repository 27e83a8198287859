/*
 * While enabled, takes the array from "AssignSelections", which must hold exactly eight configs,
 * and fills the dial's "Slot" children from it. It then broadcasts "MenuDialSetup" so the slots
 * and the dongle switch their colliders on. A null config hides its slot; any other sets the slot
 * item's config, click message and name. GetActiveMinionConfigs returns the configs of the filled
 * slots in slot order.
 */
using System.Collections.Generic;
using UnityEngine;

public class UINewUnitMenuDial : UIMenuDial
{
    [SerializeField]
    private string defaultClickMessage = "OnNewUnit";
    private UIMenuDialItem[] _items;

    private void OnEnable()
    {
        Messenger<BaseConfig[]>.AddListener("AssignSelections", AssignSelections);
    }

    private void OnDisable()
    {
        Messenger<BaseConfig[]>.RemoveListener("AssignSelections", AssignSelections);
    }

    public override void AssignSelections(BaseConfig[] configs)
    {
        // Any other count logs an error and returns, leaving the slots unchanged and sending no
        // setup message.
        if(configs.Length != 8) {
            Debug.LogError("Should have 8 configs assigned");
            return;
        }

        BuildSprites(configs);

		Messenger.Broadcast("MenuDialSetup");
    }

    private void BuildSprites(BaseConfig[] configs)
    {
        // Slot i takes config i, so at least eight children tagged "Slot" must exist, in the order
        // this call returns them.
        var slots = transform.GetComponentsInChildrenWithTag<Transform>("Slot");
        _items = new UIMenuDialItem[configs.Length];
        for (int i = 0; i < configs.Length; i++) {
            BaseConfig config = configs[i];
            Transform slot = slots[i];
            if(config == null) {
                slot.gameObject.SetActive(false);
                continue;
            }
            var item = slot.GetComponent<UIMenuDialItem>();
            // Each non-null config is cast to MinionConfig, so a config of another type throws
            // here.
            item.Config = (MinionConfig) config;
            item.clickMessage = defaultClickMessage;
            item.name = config.unitName;

            // Hidden slots leave a null entry, which GetActiveMinionConfigs skips.
            _items[i] = item;
        }
    }

    public List<BaseConfig> GetActiveMinionConfigs()
    {
        List<BaseConfig> configs = new List<BaseConfig>();
        foreach(var item in _items) {
            if(item == null)
                continue;
            configs.Add(item.Config);
        }
        return configs;
    }
}
