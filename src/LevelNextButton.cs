/*
 * At Start, shows or hides this object, collider included, according to the sibling
 * UIWindowButton's ShowNextButton flag.
 */
using UnityEngine;

[RequireComponent(typeof(UIWindowButton))]
public class LevelNextButton : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
        bool shouldShow = this.GetComponent<UIWindowButton>().ShowNextButton;
        this.collider.enabled = shouldShow;
        this.gameObject.SetActive(shouldShow);
    }
}
