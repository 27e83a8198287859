/*
 * On click, finds the info UI root by name and disables every label and sprite under it, hiding
 * that UI's text and images.
 */
using UnityEngine;

public class ScreenshotSetup : MonoBehaviour 
{
    private UILabel[] labels;
    private UISprite[] sprites; 

    void OnClick() 
    {
        // The leading slash limits the search to a root-level object with that name.
        var go = GameObject.Find("/UI Root (2D) - Info");
        
        // Only active children are found, so inactive ones are left as they are.
        labels = go.GetComponentsInChildren<UILabel>();
        sprites = go.GetComponentsInChildren<UISprite>();

        foreach (var item in sprites)
        {
            item.enabled = false;
        }

        foreach (var item in labels)
        {
            item.enabled = false;            
        }        
    }
}
