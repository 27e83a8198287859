using System.Collections.Generic;
using UnityEngine;

public class RotateUnit : MonoBehaviour
{
    [SerializeField] private List<GameObject> units;
    [SerializeField] private FireEffect effect;

    private int index;
    
    private void Start()
    {
        ChangeActive();
    }

    public void Next()
    {
        effect.Fire();
        index = (index + 1) % units.Count;
        ChangeActive();
    }

    private void ChangeActive()
    {
        for (var i = 0; i < units.Count; i++)
        {
            // Only the unit at index is active; Next wraps from the last unit to the first.
            var state = i == index;
            units[i].SetActiveRecursively(state);
        }
    }
}
