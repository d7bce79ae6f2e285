/*
 * Draws the level-select screen and turns a pick into a scene load. Levels 2 to 4 are gated by the
 * PlayerPrefs flags UnlockedLevel2..4, which Start writes as 0 when they are absent. A flag of
 * exactly 1 lets the button store the level in "LevelNumer" and load loadingScene, where
 * LoadingScript reads it back; any other value opens that level's popup instead. While a popup
 * flag is set, the level buttons are hidden, so only the back button and the popup's close button
 * respond.
 */
using UnityEngine;

[System.Serializable]
public class LevelController_Script : MonoBehaviour {

	/// <summary>
	/// Design resolution; every Rect below is in these units, and OnGUI scales them to the real
	/// screen.
	/// </summary>
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	
	private Vector3 scale;
	public GUISkin skin;
	
	public Texture lockLevelTexture;
	public Texture popUpBGTexture;
	
	private int level1_Race;
	private int level2_Race;
	private int level3_Race;
	private int level4_Race;
	
	/// <summary>
	/// Any of these being true hides the four level buttons; each one is cleared only by its own
	/// popup's close button.
	/// </summary>
	private bool displayPopUp1 = false;
	private bool displayPopUp2 = false;
	private bool displayPopUp3 = false;
	
	
	
	public GUIStyle bgLayerStyle;
	public GUIStyle labelStyle;
	
	public GUIStyle levelButtonsStyle01;
	public GUIStyle levelButtonsStyle02;
	public GUIStyle levelButtonsStyle03;
	public GUIStyle levelButtonsStyle04;
	
	public GUIStyle crossButtonStyle;
	public GUIStyle backButtonStyle;
	
	public StartUpSoundController_Script startUpSoundController;
	
	public virtual void  Start () {
		
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		
		// A missing unlock key is written as 0, so a first run sees levels 2 to 4 as locked and
		// draws their lock overlays.
		if(PlayerPrefs.HasKey("UnlockedLevel2"))
		{
			Debug.Log("hasKey");
		}
		else
		{
			PlayerPrefs.SetInt("UnlockedLevel2" , 0);
		}
		
		if(PlayerPrefs.HasKey("UnlockedLevel3"))
		{
			Debug.Log("hasKey");
		}
		else
		{
			PlayerPrefs.SetInt("UnlockedLevel3" , 0);
		}
		
		if(PlayerPrefs.HasKey("UnlockedLevel4"))
		{
			Debug.Log("hasKey");
		}
		else
		{
			PlayerPrefs.SetInt("UnlockedLevel4" , 0);
		}
		
		displayPopUp1 = false;
		displayPopUp2 = false;
		displayPopUp3 = false;
			
	}
	
	public virtual void  Update () {
	}
	
	public virtual void  OnGUI () {
	
		
		// Screen size divided by the design size; e.g. a 2048x1536 screen gives scale (2,2), so
		// the level 1 button at (129,188) is drawn at (258,376).
		scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        // The previous matrix is kept and put back at the end, so this scaling does not carry into
        // other GUI code.
        Matrix4x4 svMat = GUI.matrix;
        GUI.skin = skin;
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin.label.fontSize = 30;
		
		GUI.Box(new Rect(0 , 0 , 1024,768),"" , bgLayerStyle);
		
		if(!displayPopUp1 && !displayPopUp2 && !displayPopUp3)
		{
		
			if(GUI.Button(new Rect(129 , 188 , 340 , 186) , "" , levelButtonsStyle01))
			{
				// Level 1 has no unlock check; LevelNumer is the key LoadingScript reads to choose
				// the gameplay scene.
				PlayerPrefs.SetInt("LevelNumer" , 1);
				Application.LoadLevel("loadingScene");
				startUpSoundController.SendMessage("playButtonSound");
			}
			
			if(GUI.Button(new Rect(554 , 187 , 340 , 186) , "" , levelButtonsStyle02))
			{
				startUpSoundController.SendMessage("playButtonSound");
				// Only a stored value of exactly 1 counts as unlocked.
				if( PlayerPrefs.GetInt("UnlockedLevel2") == 1 )
				{
					PlayerPrefs.SetInt("LevelNumer" , 2);
					Application.LoadLevel("loadingScene");
				}
				else
				{
					displayPopUp1 = true;
				}
			}
			
			if(GUI.Button(new Rect(130 , 403 , 340 , 186) , "" , levelButtonsStyle03))
			{
				startUpSoundController.SendMessage("playButtonSound");
				if( PlayerPrefs.GetInt("UnlockedLevel3") == 1 )
				{
					PlayerPrefs.SetInt("LevelNumer" , 3);
					Application.LoadLevel("loadingScene");
				}
				else
				{
					displayPopUp2 = true;
				}
			}
			
			if(GUI.Button(new Rect(555 , 404 , 340 , 186) , "" , levelButtonsStyle04))
			{
				startUpSoundController.SendMessage("playButtonSound");
				if( PlayerPrefs.GetInt("UnlockedLevel4") == 1 )
				{
					PlayerPrefs.SetInt("LevelNumer" , 4);
					Application.LoadLevel("loadingScene");
				}
				else
				{
					displayPopUp3 = true;
				}
			}
		}
			
			// This sits outside the popup check, so leaving for the garage stays possible while a
			// popup is shown.
			if(GUI.Button(new Rect(0 , 627 , 340 , 100) , "" ,backButtonStyle))
			{
				startUpSoundController.SendMessage("playButtonSound");
				Application.LoadLevel("carGarageScene");
			}
			
			// Lock overlays are drawn after the buttons on the same rects, so they cover them.
			if(PlayerPrefs.GetInt("UnlockedLevel2") == 0)
			{
				GUI.DrawTexture(new Rect( 554 , 187 , 340 , 186), lockLevelTexture);
			}
			
			if(PlayerPrefs.GetInt("UnlockedLevel3") == 0)
			{
				GUI.DrawTexture(new Rect( 130 , 403 , 340 , 186), lockLevelTexture);
			}
			
			if(PlayerPrefs.GetInt("UnlockedLevel4") == 0)
			{
				GUI.DrawTexture(new Rect( 555 , 404 , 340 , 186), lockLevelTexture);
			}
			
			if(displayPopUp1)
			{
				
				// Popups are drawn last, so they sit above the buttons and overlays; closing one
				// clears its flag, and the level buttons return on the next GUI pass.
				GUI.DrawTexture( new Rect(0 , 180 , 1024 , 384) , popUpBGTexture );
				GUI.Label(new Rect(350, 340 , 300,500) , "To Unlock:\nCross Finish Line atleast 3rd in Level 1" , labelStyle);
				if(GUI.Button( new Rect(795 , 265 , 68 , 68 ), "" , crossButtonStyle))
				{
					displayPopUp1 = false;
				}
			}
			
			if(displayPopUp2)
			{
				GUI.DrawTexture( new Rect(0 , 180 , 1024 , 384) , popUpBGTexture );
				GUI.Label(new Rect(350, 340 , 300,500) , "To Unlock:\nCross Finish Line atleast 2nd in Level 2" , labelStyle);
				if(GUI.Button( new Rect(795 , 265 , 68 , 68 ), "" , crossButtonStyle))
				{
					displayPopUp2 = false;
				}
			}
			
			if(displayPopUp3)
			{
				GUI.DrawTexture( new Rect(0 , 180 , 1024 , 384) , popUpBGTexture );
				GUI.Label(new Rect(350, 340 , 300,500) , "To Unlock:\nCross Finish Line 1st in Level 3" , labelStyle);
				if(GUI.Button( new Rect(795 , 265 , 68 , 68 ), "" , crossButtonStyle))
				{
					displayPopUp3 = false;
				}
			}
				
			GUI.matrix = svMat;
	}
}
