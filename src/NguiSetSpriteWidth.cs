/*
 * A PlayMaker action that sets the width of the UISprite on the owner target, either once on entry
 * or on every update when everyFrame is true.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("NGUI")]
[Tooltip("NguiSetSpriteName")]
public class NguiSetSpriteWidth : FsmStateAction
{
	[Tooltip("The NGUI Button GameObject")]
	[RequiredField]
	public FsmOwnerDefault NGUIGameObject;

	[RequiredField]
	[Tooltip("sprite width")]
	public FsmInt Width;
	
	public bool everyFrame;

	public override void OnEnter()
	{
		DoNgui();
		
		if(!everyFrame)
			Finish();
	}
	
	public override void OnUpdate()
	{
		DoNgui();
	}

	void DoNgui()
	{
		GameObject go = Fsm.GetOwnerDefaultTarget(NGUIGameObject);
		
		// A missing target is skipped silently.
		if(go == null)
			return;
		
		UISprite sprite = go.GetComponent<UISprite>();
		sprite.width = Width.Value;
	}
}
