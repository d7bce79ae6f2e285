using UnityEngine;

/// <summary>
/// The car's engine sound. The pause menu sets the static volumes; the engine source on this object
/// follows EVolume every frame.
/// </summary>
[System.Serializable]
public class SoundController_Script : MonoBehaviour {
	
	[System.NonSerialized]
	public static float EVolume;
	[System.NonSerialized]
	public static float LVolume;
	
	public virtual void  Start () {
		// The button sound's volume serves as the shared effects setting, as on resuming from pause.
		EVolume = StartUpSoundController_Script.buttonSound.volume;
	}
	
	public virtual void  Update () {
		audio.volume = EVolume;
	}
}
