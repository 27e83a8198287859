// Stand-in for the WebAsync helper (replacement: real HTTP through System.Net.WebRequest, polled from a coroutine).
using System;
using System.Collections;
using System.Net;

// Fills src's RequestState: webResponse on success, errorMessage on failure.
public class WebAsync {
	volatile bool completed;

	public bool isResponseCompleted { get { return completed; } }
	public RequestState requestState { get; private set; }

	public IEnumerator GetResponse(WebRequest webRequest) {
		completed = false;
		requestState = new RequestState();
		requestState.webRequest = webRequest;
		try {
			webRequest.BeginGetResponse(OnResponse, requestState);
		} catch (Exception e) {
			requestState.errorMessage = e.Message;
			completed = true;
		}
		while (!completed) yield return null;
	}

	void OnResponse(IAsyncResult result) {
		RequestState state = (RequestState)result.AsyncState;
		try {
			state.webResponse = state.webRequest.EndGetResponse(result);
		} catch (Exception e) {
			state.errorMessage = e.Message;
		}
		completed = true;
	}
}
