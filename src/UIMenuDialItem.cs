/*
 * One slot on a unit menu dial. It holds a minion config and derives the slot's gold and mana
 * costs from the config's start level. Each frame it compares those costs with the scene's mana
 * and gold to tint the slot and gate clicks. A click broadcasts negative gold and mana changes,
 * then sends clickMessage upward with this item. The collider stays off until "MenuDialSetup"
 * arrives while the slot is enabled. When a ground menu opens at a point, a minion's mana cost
 * grows with that point's distance from the barracks.
 */
using UnityEngine;

public class UIMenuDialItem : MonoBehaviour
{
    [SerializeField] private MinionConfig config;
    protected UIMenuDialSprite menuSprite;
    protected UIChangeColorTint colorTinter;
    public string clickMessage = "OnNewUnit";

    /// <summary>
    /// _baseManaCost is the level's listed mana cost; _manaCost is what a click charges, equal to
    /// it until a ground-menu distance raises it.
    /// </summary>
    protected int _baseManaCost;
    protected int _manaCost;
    protected int _goldCost;
    protected int _level;
    protected bool _canAfford;
    protected SceneManager _sceneManager;

    public MinionConfig Config
    {
        set
        {
            // Costs and sprite are recomputed only when the config really changes, or when the
            // slot holds it but has not been set up with it yet.
            if(config != value || menuSprite.Config != value) {
                config = value;
                Reset();
            }
        }
        get { return config; }
    }

    public int ManaCost
    {
        get {
            return _manaCost;
        }
    }

    public int GoldCost
    {
        get { return _goldCost; }
    }

    public bool CanAfford
    {
        get { return _canAfford; }
    }

    /// <summary>
    /// Looks up SceneManager.Instance on first use and caches it; the lookup repeats while the
    /// cached value is still null.
    /// </summary>
    protected SceneManager TheSceneManager
    {
        get
        {
            if(_sceneManager == null) {
                _sceneManager = SceneManager.Instance;
            }
            return _sceneManager;
        }
    }

    private Transform _transform;
    private Collider _collider;

    private void Awake()
    {
        _canAfford = true;
        _collider = GetComponentInChildren<Collider>();
        // Disabled at wake, so the slot ignores clicks until the dial broadcasts "MenuDialSetup".
        _collider.enabled = false;
        _transform = transform;
        menuSprite = GetComponent<UIMenuDialSprite>();
        colorTinter = GetComponent<UIChangeColorTint>();
    }

    /// <summary>
    /// The level is set before the costs, because the costs index the config arrays by it; the
    /// sprite gets the config last.
    /// </summary>
    protected void Reset()
    {
        calculateConfigLevel();
        calculateCosts();
        menuSprite.Config = config;
    }

    private void OnEnable()
    {
        Messenger.AddListener("MenuDialSetup", OnMenuDialSetup);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener("MenuDialSetup", OnMenuDialSetup);
    }

    private void OnMenuDialSetup()
    {
        _collider.enabled = true;
    }

    protected virtual void calculateCosts()
    {
        // Both arrays are indexed by _level, so startLevel 1 reads their first entries, and
        // startLevel 0 gives index -1, which throws.
        _goldCost = config.goldCost[_level];
        _baseManaCost = config.manaCost[_level];
        _manaCost = _baseManaCost;
    }

    protected virtual void calculateConfigLevel()
    {
        // startLevel counts from one, so a startLevel of 3 reads index 2.
        _level = config.startLevel - 1;
    }

    public void OnClick()
    {
        // _canAfford is refreshed in LateUpdate, so a click is judged by the previous frame's
        // check.
        if (!_canAfford)
            return;
        
        updateSceneCosts();
        fireMessage();
    }

    public void AssignSpriteToButton(UISelectionButton selectionButton)
    {
        menuSprite.AssignSpriteToButton(selectionButton);
    }

    protected virtual void fireMessage()
    {
        SendMessageUpwards(clickMessage, this);
	}

    /// <summary>
    /// Only minions change cost here. For example, with base cost 10, manaFactor 0.5 and distance
    /// 15: sqrt(15 + 1) is 4, 4 * 10 * 0.5 is 20, so the mana cost becomes 30.
    /// </summary>
    private void OnGroundMenuShown(Vector3 worldPoint)
    {
        if(config.isMinion) {
            float distance = Vector3.Distance(TheSceneManager.barracksPosition, worldPoint);
            float newDistance = Mathf.Sqrt(distance + 1);

            _manaCost = _baseManaCost + Mathf.RoundToInt(newDistance * _baseManaCost * TheSceneManager.manaFactor);
        }
    }

    private void LateUpdate()
    {
        // The tint follows affordability every frame, after the frame's Update calls.
        _canAfford = checkPurchaseAllowed();
        colorTinter.OnChangeColor(_canAfford);
    }

    protected virtual bool checkPurchaseAllowed() 
    {
        // A cost equal to the amount held still counts as affordable.
        bool manaAffordable = _manaCost <= TheSceneManager.ManaAmount;
        bool goldAffordable = _goldCost <= TheSceneManager.GoldAmount;
        return manaAffordable && goldAffordable;
    }

    protected void updateSceneCosts()
    {
        // Costs go out negated, so a mana cost of 30 is broadcast as -30.
        Messenger<int>.Broadcast("GoldChanged", -_goldCost);
        Messenger<int>.Broadcast("ManaChanged", -_manaCost);
    }
}
