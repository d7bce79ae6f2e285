using UnityEngine;

[System.Serializable]
public class SortingGO_Script : MonoBehaviour {
	
	/// <summary>
	/// Orders the checkpoints by the integer in each one's name ("0", "1", ...), so that index n of
	/// the result is checkpoint n.
	/// </summary>
	public static GameObject[] SortArray(GameObject[] array) {
		System.Array.Sort(array, (a, b) => System.Convert.ToInt32(a.name).CompareTo(System.Convert.ToInt32(b.name)));
		return array;
	}
}
