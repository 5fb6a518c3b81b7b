/*
 * A PlayMaker action that sets the alpha of the UIWidget on the owner target, either once on entry
 * or on every update when everyFrame is true.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("NGUI")]
[Tooltip("NguiSetWidgetAlpha")]
public class NguiSetWidgetAlpha : FsmStateAction
{
	[Tooltip("The NGUI Button GameObject")]
	[RequiredField]
	public FsmOwnerDefault NGUIGameObject;

	[RequiredField]
	public FsmFloat alpha;
	
	public bool everyFrame;
	
	public override void OnEnter()
	{
		DoNguiSetWidgetAlpha();
		
		if(!everyFrame)
			Finish();
	}
	
	public override void OnUpdate()
	{
		DoNguiSetWidgetAlpha();
	}
	
	void DoNguiSetWidgetAlpha()
	{
		GameObject go = Fsm.GetOwnerDefaultTarget(NGUIGameObject);
		
		// With no target nothing changes; the UIWidget is looked up afresh on every call.
		if(go == null)
			return;
		
		UIWidget widget = go.GetComponent<UIWidget>();
		widget.alpha = alpha.Value;
	}
}
