/*
 * Tints every UIWidget under this object white when placement is allowed and with
 * disabledColorTint otherwise, repainting only when the state changes.
 */
using UnityEngine;

public class UIChangeColorTint : MonoBehaviour 
{
	public Color disabledColorTint = Color.gray;

	Color enabledColorTint = Color.white;

	bool turnOn = true;

    void OnPlace(bool canPlace)
    {
    	// turnOn starts true, so a first call with true does nothing and the widgets keep their
    	// current colors.
    	if (turnOn == canPlace){
    		return;
    	}
		// Widgets are fetched again on each change, so widgets added later are tinted too.
		UIWidget[] widgets = this.GetComponentsInChildren<UIWidget>();
    	for (int i = 0; i < widgets.Length; i++){
    		widgets[i].color = canPlace? enabledColorTint : disabledColorTint;
    	}
    	turnOn = canPlace;
    }
    
    public void OnChangeColor(bool asEnable){
    	OnPlace(asEnable);
    }
}
