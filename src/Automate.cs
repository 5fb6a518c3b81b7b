/*
 * Runs a scripted sequence of UI clicks, once per scene load. On Start it reads the PlayMaker
 * global int "iglobal" and, if it is below 59, starts Apress. Automation clicks the input buttons,
 * triggers a solve and waits for it. It then saves a screenshot named by the counter, clicks save,
 * increments the global and reloads the scene, so the next Start picks up the next number. Keys A,
 * S and D trigger the full sequence or single steps by hand.
 */
using UnityEngine;
using System.Collections;
using HutongGames.PlayMaker;

public class Automate : MonoBehaviour {

	public GameObject Input1Enter;
	public GameObject Input2Enter;
	public GameObject Input2Create;
	public GameObject GridPanelSolve;
	public GameObject GridPanelSave;
	public GameObject Wbdata1acc;

	int i=0;

	/// <summary>
	/// Caps the runs: a counter of 58 still starts Apress, and 59 or more stops the automatic
	/// chain.
	/// </summary>
	int numlevels = 59;

	FsmInt iglobal;
	int ihere;
	string screenshot;

	void Start () {
		iglobal = FsmVariables.GlobalVariables.GetFsmInt("iglobal");
		ihere = iglobal.Value;
		if(ihere < numlevels){
			StartCoroutine(Apress());
		}
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.A)) {
			StartCoroutine(Automation());
		}

		if(Input.GetKeyDown (KeyCode.S)) {
			StepOnedot();
		}
		if(Input.GetKeyDown (KeyCode.D)) {
			StepTwo();
		}
	}

	IEnumerator Apress(){
		// Each pass waits 1 s, then waits for Automation, which needs 0.5 + 15 + 1 = 16.5 s before
		// reloading the scene, which ends this coroutine.
		for(int j=0;j<5;j++){
			yield return StartCoroutine(Wait(1.0f));
			yield return StartCoroutine(Automation());
			yield return StartCoroutine(Wait(15.0f));
		}
	}

	IEnumerator Automation(){
		Input1Enter.gameObject.SendMessage("OnClick");
		yield return StartCoroutine(Wait(0.5f));
		for(int i=0;i<6;++i){
			Input2Enter.gameObject.SendMessage("OnClick");
		}
		Input2Create.gameObject.SendMessage("OnClick");
		GridPanelSolve.gameObject.SendMessage("OnClick");
		yield return StartCoroutine(Wait(15.0f));
		screenshot = "screenshot";
		// Uses ihere, the counter read at Start; for example, a counter of 3 gives
		// "Screenshots/screenshot3".
		Application.CaptureScreenshot ("Screenshots/screenshot"+ihere);
		GridPanelSave.gameObject.SendMessage("OnClick");
		yield return StartCoroutine(Wait(1.0f));
		// Incremented before the reload so that the next Start reads the new value.
		iglobal.Value = iglobal.Value + 1;
		Application.LoadLevel (Application.loadedLevel);
		yield return null;
	}

	IEnumerator Wait(float waitTime) {
		yield return new WaitForSeconds(waitTime);
	}

	void StepOne(){
		Input1Enter.gameObject.SendMessage("OnClick");
	}

	void StepOnedot(){
		Input2Enter.gameObject.SendMessage("OnClick");
	}

	void StepTwo(){
		Input2Enter.gameObject.SendMessage("OnClick");
		Input2Create.gameObject.SendMessage("OnClick");
		GridPanelSolve.gameObject.SendMessage("OnClick");
	}
}
