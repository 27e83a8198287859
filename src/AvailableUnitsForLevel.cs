/*
 * Holds the unit names allowed in the current level and answers whether a given unit may be used.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvailableUnitsForLevel : MonoBehaviour
{
    public static AvailableUnitsForLevel Instance { get; private set; }

    [SerializeField]
    private List<string> allowedUnits;

    void Awake()
    {
        Instance = this;
    }

    public bool IsUnitAllowed(string unitName)
    {
        // An empty list means no restriction, so every unit is allowed.
        if (allowedUnits.Count == 0)
        {
            return true;
        }
        return allowedUnits.Contains(unitName);
    }
}
