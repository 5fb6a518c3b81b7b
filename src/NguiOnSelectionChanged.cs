/*
 * PlayMaker action that, on entering the state, records the value of the owner's UIPopupList. Each
 * frame afterwards it fires sendEvent while the popup's value differs from that recorded value.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[ActionCategory("NGUI")]
public class NguiOnSelectionChanged : FsmStateAction
{
	
	[RequiredField]
	public FsmOwnerDefault NGUIGameObject;
	public FsmEvent sendEvent;
	
	private string currentSelection;
	private string changedSelection;
	private UIPopupList UIPopupList;
	
	
	GameObject go;
	
	public override void OnEnter()
	{
		
		go = Fsm.GetOwnerDefaultTarget(NGUIGameObject);
		// With no target, go stays null and DoNgui returns early every frame.
		if (go == null) return;

		UIPopupList = go.GetComponent<UIPopupList>();
		
		currentSelection = UIPopupList.value;
	}
	
	public override void OnUpdate(){
		DoNgui();
	}
	
	void DoNgui(){
		if (go == null) return;

		UIPopupList = go.GetComponent<UIPopupList>();
		
		changedSelection = UIPopupList.value;
		
		// Compares against the value captured in OnEnter, which is never refreshed.
		if(changedSelection!=currentSelection){
			Fsm.Event(sendEvent);
		}
	}
}
