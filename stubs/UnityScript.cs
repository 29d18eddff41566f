// Stand-in for UnityScript.Lang (Unity's JavaScript runtime): the Array and parseInt that cannonController calls.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private List<object> items = new List<object> ();

		public int Count { get { return items.Count; } }

		// writing past the end grows the list; reading past it throws, as a list does
		public object this [int index] {
			get { return items [index]; }
			set {
				while (items.Count <= index)
					items.Add (null);
				items [index] = value;
			}
		}

		public static implicit operator Array (string[] values)
		{
			Array array = new Array ();
			array.items.AddRange (values);
			return array;
		}
	}

	public static class UnityBuiltins
	{
		public static int parseInt (string value)
		{
			return int.Parse (value);
		}
	}
}
