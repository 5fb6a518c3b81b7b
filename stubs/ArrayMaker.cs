// Stand-in for ArrayMaker's hash table: the proxy component that holds a scene's table, and the
// base of the actions that find it on an object.
using System.Collections;
using System.Linq;
using UnityEngine;

public class PlayMakerHashTableProxy : MonoBehaviour
{
	public string referenceName = "";
	public Hashtable hashTable = new Hashtable();
}

namespace HutongGames.PlayMaker.Actions
{
	public abstract class HashTableActions : FsmStateAction
	{
		public PlayMakerHashTableProxy proxy;

		/// <summary>Finds the proxy on the object, the one with that reference when one is given.</summary>
		public bool SetUpHashTableProxyPointer(GameObject aProxyGO, string nameReference)
		{
			proxy = aProxyGO == null ? null : aProxyGO.GetComponents<PlayMakerHashTableProxy>()
				.FirstOrDefault(p => string.IsNullOrEmpty(nameReference) || p.referenceName == nameReference);
			return isProxyValid();
		}

		public bool isProxyValid()
		{
			return proxy != null;
		}
	}
}
