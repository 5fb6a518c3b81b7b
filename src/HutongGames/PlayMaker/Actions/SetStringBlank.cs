/*
 * A PlayMaker state action that clears a string variable by setting its Value to null, either once
 * on entry or again on every update when everyFrame is true.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.StringOp)]
	[Tooltip("Sets the value of a String Variable.")]
	public class SetStringBlank : FsmStateAction
	{
		[UIHint(UIHint.Variable)]
		[RequiredField]
		public FsmString stringVariable;
		
		public bool everyFrame;


		public override void Reset()
		{	
			stringVariable = null;
			everyFrame = false;
		}

		public override void OnEnter()
		{
			DoSetStringValue();

			if (!everyFrame)
			{
				Finish();
			}
		}

		public override void OnUpdate()
		{
			DoSetStringValue();
		}

		void DoSetStringValue()
		{
			stringVariable.Value = null;
		}
	}
}
