/*
 * Runs the main menu: it draws a scaled screen with play and settings buttons, switches to menu
 * music when returning from gameplay, and shows or hides the object tagged Banner through
 * messages.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuController_Script : MonoBehaviour {

	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	
	private Vector3 scale;
	public GUISkin skin;
	
	public StartUpSoundController_Script startUpSoundController;
	
	/// <summary>
	/// Static so it survives scene loads; the pause menu sets it before loading this scene, and
	/// Start clears it after switching the music.
	/// </summary>
	[System.NonSerialized]
	public static bool isFromGamePlay = false;
	
	public GUIStyle bgLayerStyle;
	public GUIStyle playButtonSyle;
	public GUIStyle moreGamesButtonSyle;
	public GUIStyle settingsButtonSyle;
	
	public GameObject admobBann;
	public GameObject admobInters;
	
	public virtual void  Start () {
		// Both objects are looked up by tag, so each tag must exist in the scene, or the calls
		// below throw a NullReferenceException.
		admobInters = GameObject.FindGameObjectWithTag("Intersti");
		admobBann = GameObject.FindGameObjectWithTag("Banner");
		admobInters.SetActive(false);
		
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		
		if(isFromGamePlay)
		{
			startUpSoundController.SendMessage("setMenuBGMusic");
			isFromGamePlay = false;
		}
		
	
		// DontRequireReceiver means no error is raised if nothing on the object handles the
		// message.
		admobBann.SendMessage("showBanner" , SendMessageOptions.DontRequireReceiver);
		Debug.Log("Show Banner Method is called");
	}
	
	public virtual void  Update () {
	}
	
	public virtual void  OnGUI () {
		
		// Uses the same 1024x768 design scaling as the level-select screen, and the saved matrix
		// is restored at the end.
		scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix;
        GUI.skin = skin;
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		
		
		GUI.skin.label.fontSize = 30;
		
		GUI.Box(new Rect(0 , 0 , 1024,768),"" , bgLayerStyle);
		
		if(GUI.Button(new Rect(690 , 627 , 334 , 100) , "" , playButtonSyle))
		{
			Application.LoadLevel(3);
			Debug.Log("Loading Scene Calls Here");
			startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("carGarageScene");

			admobBann.SendMessage("hideBanner" , SendMessageOptions.DontRequireReceiver );
			Debug.Log("Hide Banner message is called Called");
		}
		
		if(GUI.Button(new Rect(0 , 627 , 334 , 100) , "" , settingsButtonSyle))
		{
			startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("settingsSoundMenu");
		}

		GUI.matrix = svMat;
		
	}
}
