/*
 * Any collider entering advances the linked RotateUnit once, then this trigger destroys itself.
 */
using UnityEngine;

public class EffectTrigger : MonoBehaviour
{
    [SerializeField] private RotateUnit unit;
    
    private void OnTriggerEnter(Collider other)
    {
        unit.Next();
        Destroy(gameObject);
    }
}
