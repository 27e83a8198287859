/*
 * Each call to Fire spawns an unrotated copy of the effect prefab at this object's position.
 */
using UnityEngine;

public class FireEffect : MonoBehaviour
{
    [SerializeField] private GameObject effect;

    public void Fire()
    {
        Instantiate(effect, transform.position, Quaternion.identity);
    }
}
