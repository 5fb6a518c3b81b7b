/*
 * Language picker whose public methods each store a fixed index (0 to 5) in the PlayMaker global
 * "Lang ID" and under PlayerPrefs key "11". Each then sends a Unity Analytics event named after
 * the language, sets PlayerPrefs "Tutorial" to 1 and loads the "Splash" scene. Start sends a
 * "First Time" event whenever the component starts and logs the current language index.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChooseLanguage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Nothing guards this event, so it is sent on every start of this component, not only the
		// first.
		Dictionary<string, object> properties = new Dictionary<string, object>();
		string e_name = "First Time";
		properties.Add("Game Start", "Game is Started");
		UnityEngine.Analytics.Analytics.CustomEvent (e_name, properties);
		Debug.Log (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt ("Lang ID").Value);
	}

	/// <summary>
	/// English is index 0; French, German, Italian, Portuguese and Spanish follow as 1 to 5 in the
	/// methods below.
	/// </summary>
	public void English(){
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt ("Lang ID").Value = 0;
		// PlayerPrefs keeps the choice across sessions, while the global holds it only for the
		// running game.
		PlayerPrefs.SetInt("11", 0);
		string e_name = "English";
		Dictionary<string, object> properties = new Dictionary<string, object>();
		properties.Add("English Selected", "Done");
		UnityEngine.Analytics.Analytics.CustomEvent (e_name, properties);
		// Every selection sets Tutorial back to 1, including a later change of language.
		PlayerPrefs.SetInt ("Tutorial", 1);
		// Loaded last, after the global, PlayerPrefs and analytics writes are done.
		Application.LoadLevel ("Splash");
	}

	public void French(){
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt ("Lang ID").Value = 1;
		PlayerPrefs.SetInt("11", 1);
		string e_name = "French";
		Dictionary<string, object> properties = new Dictionary<string, object>();
		properties.Add("French Selected", "Done");
		UnityEngine.Analytics.Analytics.CustomEvent (e_name, properties);
		PlayerPrefs.SetInt ("Tutorial", 1);
		Application.LoadLevel ("Splash");
	}

	public void German(){
		// German is the only choice that also logs the new index.
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt ("Lang ID").Value = 2;
		Debug.Log (HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt ("Lang ID").Value);
		PlayerPrefs.SetInt("11", 2);
		string e_name = "German";
		Dictionary<string, object> properties = new Dictionary<string, object>();
		properties.Add("German Selected", "Done");
		UnityEngine.Analytics.Analytics.CustomEvent (e_name, properties);
		PlayerPrefs.SetInt ("Tutorial", 1);
		Application.LoadLevel ("Splash");
	}

	public void Italian(){
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt ("Lang ID").Value = 3;
		PlayerPrefs.SetInt("11", 3);
		string e_name = "Italian";
		Dictionary<string, object> properties = new Dictionary<string, object>();
		properties.Add("Italian Selected", "Done");
		UnityEngine.Analytics.Analytics.CustomEvent (e_name, properties);
		PlayerPrefs.SetInt ("Tutorial", 1);
		Application.LoadLevel ("Splash");
	}

	public void Portuguese(){
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt ("Lang ID").Value = 4;
		PlayerPrefs.SetInt("11", 4);
		string e_name = "Portuguese";
		Dictionary<string, object> properties = new Dictionary<string, object>();
		properties.Add("Portuguese Selected", "Done");
		UnityEngine.Analytics.Analytics.CustomEvent (e_name, properties);
		PlayerPrefs.SetInt ("Tutorial", 1);
		Application.LoadLevel ("Splash");
	}

	public void Spanish(){
		HutongGames.PlayMaker.FsmVariables.GlobalVariables.GetFsmInt ("Lang ID").Value = 5;
		PlayerPrefs.SetInt("11", 5);
		string e_name = "Spanish";
		Dictionary<string, object> properties = new Dictionary<string, object>();
		properties.Add("Spanish Selected", "Done");
		UnityEngine.Analytics.Analytics.CustomEvent (e_name, properties);
		PlayerPrefs.SetInt ("Tutorial", 1);
		Application.LoadLevel ("Splash");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
