/*
 * Deactivates its GameObject as soon as it wakes.
 */
using UnityEngine;

public class HideInProduction : MonoBehaviour
{
    void Awake()
    {
        gameObject.SetActive(false);        
    }
}
