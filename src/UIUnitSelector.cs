/*
 * Shows a unit's name and costs on a UI button and allows placement only when the unit is
 * affordable. Start waits for UnitsManager to finish initializing, then reads the gold and mana
 * costs for the unit's start level. OnDisplay refreshes the labels, compares the final costs with
 * the scene's mana and gold, and broadcasts OnPlace. A click acts only when the last OnDisplay
 * found both costs affordable.
 */
using System.Collections;
using UnityEngine;

public class UIUnitSelector : MonoBehaviour 
{
	public string groupName;
	public string unitName;
	public UILabel nameLabel;
	public UILabel goldCostLabel;
	public UILabel manaCostLabel;

	/// <summary>
	/// Base costs come from the config; final costs are what the labels show and what affordability
	/// uses, and they are set equal to the base here.
	/// </summary>
	protected int _baseManaCost;
	protected int _finalManaCost;

	protected int _baseGoldCost;
	protected int _finalGoldCost;

	protected bool _isManaAffordable = false;
	protected bool _isGoldAffordable = false;
	protected bool _canPlace = false;
    protected SceneManager _sceneManager;

	protected virtual void Start()
	{
        _sceneManager = SceneManager.Instance;
        StartCoroutine(initialize());
    }

    private IEnumerator initialize() 
    {
        UnitsManager unitsManager = UnitsManager.Instance;

        while (!unitsManager.isInitialized)
        {
            // Polls once per frame until UnitsManager reports it is initialized.
            yield return null;
        }

        BaseConfig stats = unitsManager.GetBaseConfigForUnit(groupName, unitName);

        nameLabel.text = unitName;

        // Levels start at 1 and arrays at 0, so startLevel 1 reads element 0.
        int level = stats.startLevel - 1;

        _baseGoldCost = stats.goldCost[level];
        _finalGoldCost = _baseGoldCost;

        _baseManaCost = stats.manaCost[level];
        _finalManaCost = _baseManaCost;
    }

	protected void updateSceneCosts()
	{
	}

	void OnClick()
	{
		// _canPlace stays false until OnDisplay has run at least once.
		if (_canPlace)
		{
			handleOnClick();
			updateSceneCosts();
		}
	}

	protected virtual void handleOnClick()
	{
	}

	protected virtual void OnDisplay()
	{
		goldCostLabel.text = string.Format("{0}g", _finalGoldCost);
		manaCostLabel.text = string.Format("{0} mana", _finalManaCost);

		// Affordable when the cost is at most the amount held; for example, a cost of 50 with 50
		// mana is true.
		_isManaAffordable = (_finalManaCost <= _sceneManager.ManaAmount);
		_isGoldAffordable = (_finalGoldCost <= _sceneManager.GoldAmount);
		
		_canPlace = (_isManaAffordable && _isGoldAffordable);
		
		// Sends OnPlace to this object and all its children, with no error if none handles it.
		BroadcastMessage("OnPlace", _canPlace, SendMessageOptions.DontRequireReceiver);
	}
}
