// Stand-in for UnityScript's dynamic Array (UnityScript.Lang.Array): an indexer whose set past the end
// grows the array, and sort(), ascending over the boxed numbers it holds.
using System;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		public void sort() { items.Sort((a, b) => Convert.ToDouble(a).CompareTo(Convert.ToDouble(b))); }
	}
}
