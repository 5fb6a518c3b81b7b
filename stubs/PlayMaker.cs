// Stand-in for PlayMaker (HutongGames.PlayMaker): the base of the state actions, the state machine
// that owns them, its variables, events and the attributes the editor reads. Events sent are
// recorded on the Fsm for the host to see.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public abstract class FsmStateAction
	{
		public Fsm Fsm { get; set; }
		public bool Finished { get; private set; }

		public virtual void Reset()
		{
		}

		public virtual void OnEnter()
		{
		}

		public virtual void OnUpdate()
		{
		}

		/// <summary>
		/// In PlayMaker, a state whose actions have all finished can send FINISHED and move on.
		/// Here only the flag is set, and nothing follows from it.
		/// </summary>
		public void Finish()
		{
			Finished = true;
		}
	}

	public class Fsm
	{
		public Fsm(GameObject owner)
		{
			Owner = owner;
		}

		public GameObject Owner { get; private set; }
		public FsmEventData EventData { get; } = new FsmEventData();
		public readonly List<(FsmEventTarget Target, FsmEvent Event)> SentEvents = new List<(FsmEventTarget, FsmEvent)>();

		/// <summary>The owner, or the object that the FsmOwnerDefault names instead.</summary>
		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault ownerDefault)
		{
			if (ownerDefault == null)
			{
				return null;
			}
			// PlayMaker chooses by the FsmOwnerDefault's OwnerOption. This stub has no such
			// option, so a null GameObject field stands for the owner.
			return ownerDefault.GameObject == null ? Owner : ownerDefault.GameObject.Value;
		}

		public void Event(FsmEvent fsmEvent)
		{
			Event(null, fsmEvent);
		}

		/// <summary>
		/// PlayMaker would look for a transition on the event and change state. Here the event is
		/// only added to SentEvents, so no state changes.
		/// </summary>
		public void Event(FsmEventTarget eventTarget, FsmEvent fsmEvent)
		{
			if (fsmEvent != null)
			{
				SentEvents.Add((eventTarget, fsmEvent));
			}
		}
	}

	public class FsmEvent
	{
		public FsmEvent(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}

	public class FsmEventTarget
	{
	}

	public class FsmEventData
	{
		public bool BoolData;
		public int IntData;
		public float FloatData;
		public Vector2 Vector2Data;
		public Vector3 Vector3Data;
		public string StringData;
		public GameObject GameObjectData;
		public Rect RectData;
		public Quaternion QuaternionData;
		public Color ColorData;
		public Material MaterialData;
		public Texture TextureData;
		public UnityEngine.Object ObjectData;
	}

	/// <summary>The owner when GameObject is left null.</summary>
	public class FsmOwnerDefault
	{
		public FsmGameObject GameObject;
	}

	public class NamedVariable
	{
		public bool UseVariable { get; set; }
	}

	public class FsmVariable<T> : NamedVariable
	{
		public T Value { get; set; }
	}

	public class FsmInt : FsmVariable<int>
	{
		public static implicit operator FsmInt(int value)
		{
			return new FsmInt { Value = value };
		}
	}

	public class FsmFloat : FsmVariable<float>
	{
		public static implicit operator FsmFloat(float value)
		{
			return new FsmFloat { Value = value };
		}
	}

	public class FsmBool : FsmVariable<bool>
	{
		public static implicit operator FsmBool(bool value)
		{
			return new FsmBool { Value = value };
		}
	}

	public class FsmString : FsmVariable<string> { }
	public class FsmGameObject : FsmVariable<GameObject> { }
	public class FsmVector2 : FsmVariable<Vector2> { }
	public class FsmVector3 : FsmVariable<Vector3> { }
	public class FsmRect : FsmVariable<Rect> { }
	public class FsmQuaternion : FsmVariable<Quaternion> { }
	public class FsmColor : FsmVariable<Color> { }
	public class FsmMaterial : FsmVariable<Material> { }
	public class FsmTexture : FsmVariable<Texture> { }
	public class FsmObject : FsmVariable<UnityEngine.Object> { }

	/// <summary>The global variables: one per name, made on first use and kept for the run.</summary>
	public class FsmVariables
	{
		readonly Dictionary<string, NamedVariable> variables = new Dictionary<string, NamedVariable>();

		public static FsmVariables GlobalVariables { get; internal set; } = new FsmVariables();

		public FsmInt GetFsmInt(string name)
		{
			return Get<FsmInt>(name);
		}

		public FsmString GetFsmString(string name)
		{
			return Get<FsmString>(name);
		}

		T Get<T>(string name) where T : NamedVariable, new()
		{
			NamedVariable variable;
			if (!variables.TryGetValue(name, out variable))
			{
				variables[name] = variable = new T();
			}
			return (T)variable;
		}
	}

	public enum ActionCategory
	{
		StringOp
	}

	public enum UIHint
	{
		Variable,
		FsmEvent
	}

	/// <summary>
	/// These attribute constructors drop their arguments, while PlayMaker keeps them for its
	/// editor.
	/// </summary>
	public class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(string category)
		{
		}

		public ActionCategoryAttribute(ActionCategory category)
		{
		}
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text)
		{
		}
	}

	public class RequiredFieldAttribute : Attribute
	{
	}

	public class UIHintAttribute : Attribute
	{
		public UIHintAttribute(UIHint hint)
		{
		}
	}

	public class ActionSectionAttribute : Attribute
	{
		public ActionSectionAttribute(string section)
		{
		}
	}
}
