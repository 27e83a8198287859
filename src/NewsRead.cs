/*
 * When OnClick is called, broadcasts NewsViewed, which makes NewsFetcher save the latest news id.
 */
using UnityEngine;

public class NewsRead : MonoBehaviour {
	void OnClick() {
		Messenger.Broadcast("NewsViewed");
	}
}
