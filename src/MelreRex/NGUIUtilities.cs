using UnityEngine;

namespace MelreRex {
	/// <summary>
	/// Helpers on top of NGUI.
	/// </summary>
	public static class NGUIUtilities {
		/// <summary>
		/// Gives go the keyboard selection, as NGUI's key navigation does (it gets OnSelect).
		/// </summary>
		public static void MakeKeyboardSelected(GameObject go) {
			UICamera.selectedObject = go;
		}
	}
}
