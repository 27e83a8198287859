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
        index++;
        ChangeActive();
    }

    private void ChangeActive()
    {
        for (var i = 0; i < units.Count; i++)
        {
            // Only the unit at index is active; once index passes the list end, none are.
            var state = i == index;
            units[i].SetActiveRecursively(state);
        }
    }
}
