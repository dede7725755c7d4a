// Stands in for the Unity engine's bridge to the Android side. No device and no ad service are
// here: each static call is logged and kept for the host and the tests to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaClass
	{
		/// <summary>
		/// Every call asked of the Android side, as "Method(arg, ...)".
		/// </summary>
		public static readonly List<string> calls = new List<string>();

		public AndroidJavaClass(string className)
		{
		}

		public void CallStatic(string methodName, params object[] args)
		{
			calls.Add(methodName + "(" + string.Join(", ", args) + ")");
			Debug.Log("Android " + calls[calls.Count - 1]);
		}
	}
}
