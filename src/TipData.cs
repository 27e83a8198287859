/*
 * An asset that holds one tip: its text, localization key, vertical position, screen alignment and
 * display time. By default, alignment is random and display time is five seconds.
 */
using UnityEngine;

public enum TipAlignment { TopLeft, TopCenter, TopRight, MidLeft, MidCenter, MidRight, BottomLeft, BottomCenter, BottomRight, RandomAlign }

[System.Serializable]
public class TipData : ScriptableObject {
	public string tip;
	public string localizationKey;
	public float yPosition = 0f;

	[HideInInspector]
	public string creationName = "Tip 0";
	public TipAlignment alignment = TipAlignment.RandomAlign; 
	public float displayTime = 5f;
}
