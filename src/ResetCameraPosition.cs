/*
 * Clicking invokes the static ResetCameraPositionEvent, but only if a handler is subscribed.
 */
using System;
using UnityEngine;

public class ResetCameraPosition : MonoBehaviour {
	public static Action ResetCameraPositionEvent;

	private void OnClick () {
		if(ResetCameraPositionEvent != null) ResetCameraPositionEvent();
	}
}
