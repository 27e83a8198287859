using UnityEngine;

public class ShowAd : MonoBehaviour {
	[SerializeField] private string placement;
	[SerializeField] private bool alwaysShow;
	[SerializeField] private string listenForMessage;	
	private bool canShowAds;
	
	private void Awake() {
		canShowAds = AdsManager.Instance != null && AdsManager.Instance.CanShowAds;
		
		// An empty or whitespace-only message name means no listener is added, so the ad is never
		// shown from here.
		if(listenForMessage.Trim().Length > 0) {
			Messenger.AddListener(listenForMessage, ShowAdNow);
		}
		// Preloads the placement right away, so it is ready before any show request.
		HandleContentDismissedEvent(null, null);
	}

	/// <summary>
	/// Only preloads when ads were allowed at Awake; both arguments are ignored.
	/// </summary>
	private void HandleContentDismissedEvent (string arg1, string arg2) {
		if( canShowAds )
			Upsight.preloadContentRequest(placement);
	}
	
	private void OnDestroy() {
		if(listenForMessage.Trim().Length > 0) {
			Messenger.RemoveListener(listenForMessage, ShowAdNow);
		}
	}
	
	private void ShowAdNow() {
		if( !canShowAds )
			return;
		
		// alwaysShow skips the timing check from AdsManager.
		if( alwaysShow || AdsManager.Instance.IsTimeForAd ) {
			Upsight.sendContentRequest( placement, true );
		}
	}
}
