using UnityEngine;

/// <summary>
/// A rival car's script. carsController_Script hands it the player's selected car when the race starts.
/// </summary>
[System.Serializable]
public class AI_Script : MonoBehaviour {
	
	public GameObject playerCar;
	
	public virtual void  getPlayerCar(GameObject car) {
		playerCar = car;
	}
}
