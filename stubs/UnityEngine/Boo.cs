// Stand-in of the Boo and UnityScript runtime helpers that compiled UnityScript calls (not Boo or
// UnityScript): unboxing an int, and the UnityScript Array built from object[].
using System;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
	}
}

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items;
		public Array(object[] items) { this.items = new List<object>(items); }
		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }

		/// <summary>A typed built-in array of the items, each converted to the element type.</summary>
		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) result.SetValue(Convert.ChangeType(items[i], type), i);
			return result;
		}
	}
}
