/*
 * Reports the tutorial's start to both Unity Analytics and GameAnalytics when the scene starts. On
 * the first click on this object it reports the finish and runs LoadMain. LoadMain swaps the
 * screen to a loading view, grows a bar while the main scene loads asynchronously, and sends the
 * GameAnalytics completion event once the load is done.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections;
using System.Collections.Generic;
using GameAnalyticsSDK;

public class GotoMain : MonoBehaviour {

	public GameObject overlay;
	public GameObject description;
	public GameObject loadingbar;
	public GameObject loadingbarBG;
	public GameObject cover;

	public string tutorialStart = "Tutorial Started";
	public string tutorialEnd = "Tutorial Ended";
	/// <summary>
	/// Set by the first click and never cleared in this class, so the finish event is sent at most
	/// once per instance.
	/// </summary>
	bool loading;


	IEnumerator LoadMain() {
		overlay.SetActive(true);
		description.SetActive(false);
		loadingbarBG.SetActive(true);
		cover.SetActive(true);
		AsyncOperation async = Application.LoadLevelAsync("main_merged7");
		while (!async.isDone) {

			// Yielding a plain value waits one frame, so the loop body runs once per frame until
			// the load reports done.
			yield return async.isDone;
			if (async.progress <= 1) {
				// Adds to the current scale instead of setting it, so growth accumulates: frames
				// at progress 0.2, 0.4 and 0.6 add 0.06, 0.12 and 0.18, an x gain of 0.36.
				loadingbar.transform.localScale += (new Vector3 (async.progress * 0.3f, 0f));
			}
			Debug.Log ("loading progress: " + async.progress);

		}
		GameAnalytics.NewProgressionEvent(GA_Progression.GAProgressionStatus.GAProgressionStatusComplete, tutorialEnd, null, null);
		Debug.Log ("Loading complete");

	}

	void Start(){
		string AnalyticsEvent1Name = "Tutorial Start";
		var Parameters1 = new Dictionary<string, object>();
		Parameters1.Add("Started", "Tutorial Started");
		Analytics.CustomEvent (AnalyticsEvent1Name, Parameters1);
		GameAnalytics.NewProgressionEvent(GA_Progression.GAProgressionStatus.GAProgressionStatusStart, tutorialStart, null, null);
	}

	void OnMouseDown(){
		if (loading) return;
		loading = true;
		string AnalyticsEvent2Name = "TutorialFinish";
		var Parameters2 = new Dictionary<string, object>();
		Parameters2.Add("TutorialFinish", "Tutorial Completion Successful");
		Analytics.CustomEvent (AnalyticsEvent2Name, Parameters2);
		// Starting the coroutine by name means it must keep the name LoadMain. Only the first click
		// starts a load.
		StartCoroutine("LoadMain");


	}

	// Update is called once per frame
	void Update () {
	}

	public enum GAProgressionStatus {
		GAProgressionStatusStart = 1,
		GAProgressionStatusComplete = 2,
		GAProgressionStatusFail = 3,
	}
		

}
