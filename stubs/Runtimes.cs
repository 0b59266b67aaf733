// Stand-in for the Boo and UnityScript runtimes that the scripts turned from UnityScript call.
using System;
using System.Collections;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition (string a, object b) { return a + b; }
	}
}

namespace UnityScript.Lang {
	public class Array : CollectionBase {
		public Array () { }
		public Array (IEnumerable items) { foreach (object item in items) Add(item); }
		public int length { get { return Count; } }
		public object this[int index] { get { return InnerList[index]; } set { InnerList[index] = value; } }
		public void Add (object item) { InnerList.Add(item); }
		public System.Array ToBuiltin (Type type) { return InnerList.ToArray(type); }

		public Array Concat (ICollection items) {
			Array result = new Array(this);
			foreach (object item in items) result.Add(item);
			return result;
		}
	}

	public static class UnityBuiltins {
		public static int parseInt (string value) { return int.Parse(value); }
	}
}
