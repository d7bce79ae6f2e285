using UnityEngine;

/// <summary>
/// Keeps its camera distance behind and height above the player's car. The camera button in
/// PlayerCar_Script changes both and returns them to 25 and 8.
/// </summary>
[System.Serializable]
public class CameraSmoothFollow_Script : MonoBehaviour {
	
	[System.NonSerialized]
	public static float distance = 25;
	[System.NonSerialized]
	public static float height = 8;
	
	public virtual void  LateUpdate () {
		Transform target = GameObject.FindGameObjectWithTag("playerCar").transform;
		transform.position = target.position - target.forward * distance + Vector3.up * height;
	}
}
