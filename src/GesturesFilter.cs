using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// GesturesFilter, example of a touch filter
/// </summary>
public class GesturesFilter : MonoBehaviour
{	
	public List<UIRegion> uiRegions;
	[SerializeField]
	bool acceptTouches;
	void Start()
	{
		FingerGestures.GlobalTouchFilter = GlobalTouchFilter;
		
		// Regions found in the scene are added to any already assigned in the inspector, so one
		// region can appear twice.
		Object[] allRegions = FindObjectsOfType(typeof(UIRegion));
		
		foreach( Object obj in allRegions )
		{
			uiRegions.Add( obj as UIRegion );
		}
	}
	
	#region Standard Handlers

	void OnEnable() {
        Messenger.AddListener("FadeFinished", OnFadeFinished);
    }

	void OnDisable() {
        Messenger.RemoveListener("FadeFinished", OnFadeFinished);
    }
	
	/// <summary>
	/// Touches that start over a UI region are always rejected; all others are rejected until the
	/// fade has finished.
	/// </summary>
	bool GlobalTouchFilter( int fingerIndex, Vector2 position )
	{
		foreach( UIRegion region in uiRegions)
		{
			if( region.isUIWidget( position ) )
				return false;	// the touch is starting inside a UIWidget, prevent it from passing through
		}
		
		return acceptTouches;	// let finger gestures process the touch once touches are accepted
	}

	/// <summary>
	/// Nothing sets acceptTouches back to false, so touches stay enabled for the life of this
	/// object.
	/// </summary>
	void OnFadeFinished() {
		acceptTouches = true;
	}
	#endregion
}
