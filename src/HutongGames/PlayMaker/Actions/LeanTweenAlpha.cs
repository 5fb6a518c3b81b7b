/*
 * A PlayMaker state action that fades a GameObject's material alpha with LeanTween when its state
 * is entered. Its settings come from the inspector fields, and it stores the new tween's id in
 * LeanTweenID. It sends onStartEvent at once, then sends onCompleteEvent from the tween's
 * completion callback. On every tween update it copies the thirteen set*Data values into the FSM's
 * event data and then sends onUpdateEvent to onUpdateEventTarget. Reset restores defaults and
 * leaves each data field bound to a variable.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("LeanTween")]
	[Tooltip("Fade a gameobject's material to a certain alpha value. The material's shader needs to support alpha.")]
	public class LeanTweenAlpha : FsmStateAction
	{
		[RequiredField]
		[Tooltip("Gameobject that you wish to fade")]
		public FsmOwnerDefault gameObject;
		
		[RequiredField]
		[Tooltip("the final alpha value (0-1")]
		public FsmFloat alpha;
		
		[Tooltip("The time with which to fade the object")]
		public FsmFloat time;
		
		[ActionSection("Optional Parameters")]

		[Tooltip("Set the type of easing used for the tween")]
		public LeanTweenType easeType;

		[Tooltip("Delay the start of a tween")]
		public FsmFloat delay;

		[Tooltip("Set the tween to repeat a number of times")]
		public FsmInt noOfRepeat;

		[Tooltip("Set Loop Type of repeat")]
		public LTLoop LoopType;
		
		[Tooltip("Use estimated time when tweening an object.")]
		public FsmBool useEstimatedTime;

		[Tooltip("Use frames when tweening an object")]
		public FsmBool useFrames;

		[ActionSection("Send Event")]
		[Tooltip("Have a Event called when the tween starts")]
		public FsmEvent onStartEvent;

		[Tooltip("Have a Event called when the tween finishes")]
		public FsmEvent onCompleteEvent;
		
		/// <summary>
		/// Receiver of onUpdateEvent, used only in doOnUpdate; Reset sets it to null.
		/// </summary>
		public FsmEventTarget onUpdateEventTarget;

		[Tooltip("Have a method called on each frame that the tween is being animated")]
		public FsmEvent onUpdateEvent;
		/// <summary>
		/// These values are copied into Fsm.EventData on every tween update, just before
		/// onUpdateEvent is sent, so the receiving state sees them as that event's data.
		/// </summary>
		public FsmGameObject setGameObjectData;
		public FsmInt setIntData;
		public FsmFloat setFloatData;
		public FsmString setStringData;
		public FsmBool setBoolData;
		public FsmVector2 setVector2Data;
		public FsmVector3 setVector3Data;
		public FsmRect setRectData;
		public FsmQuaternion setQuaternionData;
		public FsmColor setColorData;
		public FsmMaterial setMaterialData;
		public FsmTexture setTextureData;
		public FsmObject setObjectData;

		[ActionSection("Get Reference")]
		public FsmInt LeanTweenID;
		
		public override void Reset()
		{
			// Reset does not touch easeType, LoopType, onStartEvent, onCompleteEvent or
			// LeanTweenID, so those keep their inspector values.
			gameObject = null;
			alpha = 0;
			time = 0;
			delay = 0f;
			noOfRepeat = 0;
			useEstimatedTime = false;
			useFrames = false;
			
			// UseVariable = true makes each data field start out bound to a variable slot instead
			// of holding a literal value.
			setGameObjectData = new FsmGameObject { UseVariable = true };
			setIntData = new FsmInt { UseVariable = true };
			setFloatData = new FsmFloat { UseVariable = true };
			setStringData = new FsmString { UseVariable = true };
			setBoolData = new FsmBool { UseVariable = true };
			setVector2Data = new FsmVector2 { UseVariable = true };
			setVector3Data = new FsmVector3 { UseVariable = true };
			setRectData = new FsmRect { UseVariable = true };
			setQuaternionData = new FsmQuaternion { UseVariable = true };
			setColorData = new FsmColor { UseVariable = true };
			setMaterialData = new FsmMaterial { UseVariable = true };
			setTextureData = new FsmTexture { UseVariable = true };
			setObjectData = new FsmObject { UseVariable = true };

			onUpdateEventTarget = null;
			onUpdateEvent = null;
		}
		
		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			// The start event is sent before the tween is built, so it fires at once even when
			// delay is above zero.
			Fsm.Event(onStartEvent);

			var tween = LeanTween.alpha(go, alpha.Value, time.Value);
			LeanTweenID.Value = tween.id;
			tween.setEase(easeType);
			tween.setDelay(delay.Value);
			// Repeat is set only for counts above zero; zero or a negative value leaves
			// LeanTween's own repeat setting unchanged.
			if (noOfRepeat.Value > 0) {
				tween.setRepeat (noOfRepeat.Value);
			}
			// Each of the three LTLoop values has a case, so every inspector choice maps to
			// exactly one loop setter.
			switch(LoopType){
			case LTLoop.clamp:
				tween.setLoopClamp ();
				break;
			case LTLoop.once:
				tween.setLoopOnce ();
				break;
			case LTLoop.pingpong:
				tween.setLoopPingPong ();
				break;
			}			
			// Both callbacks are bound to this action instance: doOnComplete sends onCompleteEvent
			// and doOnUpdate sends onUpdateEvent.
			tween.setOnComplete (doOnComplete);
			tween.setOnUpdate (doOnUpdate);
			tween.setUseEstimatedTime (useEstimatedTime.Value);
			tween.setUseFrames (useFrames.Value);

		}
		
		public void doOnComplete(){		
			Fsm.Event(onCompleteEvent);
		}

		/// <summary>
		/// The float that LeanTween passes in is not used; only the action's fields are sent.
		/// </summary>
		public void doOnUpdate(float nullFloat){			
			
			// - Send a bool, int, float, vector2, vector3, string, rect and GameObject value
			Fsm.EventData.BoolData = setBoolData.Value;
			Fsm.EventData.IntData = setIntData.Value;
			Fsm.EventData.FloatData = setFloatData.Value;
			Fsm.EventData.Vector2Data = setVector2Data.Value;
			Fsm.EventData.Vector3Data = setVector3Data.Value;

			Fsm.EventData.StringData = setStringData.Value;


			Fsm.EventData.GameObjectData = setGameObjectData.Value;
			Fsm.EventData.RectData = setRectData.Value;
			
			Fsm.EventData.QuaternionData = setQuaternionData.Value;
			Fsm.EventData.ColorData = setColorData.Value;
			Fsm.EventData.MaterialData = setMaterialData.Value;
			Fsm.EventData.TextureData = setTextureData.Value;
			Fsm.EventData.ObjectData = setObjectData.Value;
			// Sent after every EventData field is set, so the event carries this update's values.
			Fsm.Event(onUpdateEventTarget, onUpdateEvent);
			
		}

		public enum LTLoop
		{
			once = 0,
			clamp = 1,
			pingpong = 2
		}
	}
}
