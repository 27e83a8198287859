/*
 * Adds one UIButton per named child when the object wakes, pointing each button's tween target at
 * that child, then disables this component.
 */
using UnityEngine;

public class AddButton : MonoBehaviour 
{
    public string[] spriteNames = null;

    // Use this for initialization
    void Awake () 
    {
        // An empty name list falls back to two default child names.
        if (this.spriteNames.Length == 0) 
        {
            this.spriteNames = new string[] { "Level Sprite", "Border" };
        }

        for (int i = 0; i < this.spriteNames.Length; i++) 
        {
            UIButton button = this.gameObject.AddComponent<UIButton>();
            GameObject sprite = this.transform.Find(this.spriteNames[i]).gameObject;
            button.tweenTarget = sprite;
        }

        this.enabled = false;
    }
}
