/*
 * Shows the in-race pause button and the pause menu, and the static paused flag picks which of the
 * two is drawn. Pausing sets PlayerCar_Script.disableControls and zeroes both
 * SoundController_Script volumes. The menu's resume, restart and main-menu buttons set flags that
 * are handled later in the same OnGUI pass. Each of those paths restores time scale, controls and
 * engine volume.
 */
using UnityEngine;

[System.Serializable]
public class PauseController_Script : MonoBehaviour {

	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	
	private Vector3 scale;
	public GUISkin skin;
	
	[System.NonSerialized]
	public static bool paused;
	public bool resumed;
	public bool restarted;
	public bool called_mainMenu;
	
	public StartUpSoundController_Script startUpSoundController;
	
	public GUIStyle pauseButtonStyle;
	public GameObject ourAddController;
	
	public GUIStyle bgLayerStyle;
	public GUIStyle resumeButtonSyle;
	public GUIStyle replayGamesButtonSyle;
	public GUIStyle mainMenuButtonSyle;
	public Texture pauseTexture;
	
	public virtual void  Start () {
		
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		paused = false;
		
	}
	
	public virtual void  Update () {}
	
	/// <summary>
	/// Forwards a message to ourAddController; a missing receiver there is not an error.
	/// </summary>
	public virtual void showAdmobe(){
		ourAddController.SendMessage("AdmobInterShow" , SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void  OnGUI () {
		
		scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix;
        GUI.skin = skin;
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin.button.fontSize = 20;
		
		if(paused)
		{
			// This is set on every GUI pass while paused, so game time stays frozen until a button
			// sets it back to 1.
			Time.timeScale = 0;
					
			GUI.Box(new Rect(0 , 0 , 1024,768),"" , bgLayerStyle);
			
			GUI.DrawTexture(new Rect(650, 90, 272, 30), pauseTexture);
			
			if(GUI.Button(new Rect(0 , 627 , 334 , 100) , "" , resumeButtonSyle))
			{
				resumed = true;
			}
			
			if(GUI.Button(new Rect(345 , 627 , 334 , 100) , "" , replayGamesButtonSyle))
			{
				restarted = true;
			}
			
			if(GUI.Button(new Rect(690 , 627 , 334 , 100) , "" , mainMenuButtonSyle))
			{
				called_mainMenu = true;
			}
			
			if(resumed)
			{
				startUpSoundController.SendMessage("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				resumed = false;	
				paused = false;
				// Engine volume is restored from the button sound's volume, while LVolume stays at
				// 0.
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
			}
			
			if(restarted)
			{
				startUpSoundController.SendMessage("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				// loadingScene reads the LevelNumer still held in PlayerPrefs, so this reloads the
				// current level.
				Application.LoadLevel("loadingScene");
				restarted = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
			}
			
			if(called_mainMenu)
			{
				// Tells the main menu to switch back to menu music in its Start.
				MainMenuController_Script.isFromGamePlay = true;
				startUpSoundController.SendMessage("playButtonSound");
				Time.timeScale = 1;
				PlayerCar_Script.disableControls = false;
				Application.LoadLevel("mainMenuScene");
				called_mainMenu = false;
				paused = false;
				SoundController_Script.EVolume = StartUpSoundController_Script.buttonSound.volume;
				SoundController_Script.LVolume = 0;
			}
		}
		else
		{
			// The pause button is hidden whenever controls are already disabled.
			if(!PlayerCar_Script.disableControls)
			{
				if(GUI.Button(new Rect( 900 , 175 , 135 , 125 ), "" , pauseButtonStyle))
				{
					GameObject myAddObject = new GameObject("LeadBolt");
					myAddObject.AddComponent("LeadBoltAdding");
					
					SoundController_Script.EVolume = 0;
					SoundController_Script.LVolume = 0;
					startUpSoundController.SendMessage("playButtonSound");
					paused = true;
					ourAddController.SendMessage("ShowHeyZap" , SendMessageOptions.DontRequireReceiver);
					Debug.Log("Pause Called");
					PlayerCar_Script.disableControls = true;
				}
			}
		}
		GUI.matrix = svMat;
	}
}
