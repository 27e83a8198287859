/*
 * Menu dial subclass that only adds a serialized array of item objects.
 */
using UnityEngine;

public class UIExistingUnitMenuDial : UIMenuDial {
    [SerializeField] private GameObject[] items;
}
