using UnityEngine;

[System.Serializable]
public class settingSoundVolumeController_Script : MonoBehaviour
{
// for GUI Scaling
private float originalWidth=1024f;
private float originalHeight=768f;
private Vector3 scale;

public GUISkin skin;

public StartUpSoundController_Script startUpSoundController; 

public Texture[] hudTexture;

private Texture soundHud;
private Texture fxHud;

public GUIStyle bgLayerStyle;
public GUIStyle plusButtonStyle;
public GUIStyle minusButtonStyle;
public GUIStyle backButtonStyle;

/// <summary>
/// Both counters index hudTexture and run from 0 to 8, so it needs at least 9 textures.
/// </summary>
public int soundCounter=3;
public int fxCounter=6;

// Use this for initialization
virtual public void  Start (){
	if(PlayerPrefs.HasKey("soundHud"))
	{
		// Setting the volume level hud according to the value stored in player pref
		soundHud = hudTexture[PlayerPrefs.GetInt("soundHud")]; 
		soundCounter=PlayerPrefs.GetInt("soundHud");
	}
	else
	{
		soundHud = hudTexture[3];
		soundCounter=3;
	}
	
	if(PlayerPrefs.HasKey("fxHud"))
	{
		// Setting the volume level hud according to the value stored in player pref
		fxHud = hudTexture[PlayerPrefs.GetInt("fxHud")];
		fxCounter=PlayerPrefs.GetInt("fxHud");
	}
	else
	{
		fxHud = hudTexture[6];
		fxCounter=6;
	}
	// Getting Reference of Startup Sound Controller
	startUpSoundController=(StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
}

virtual public void  OnGUI (){
	scale.x = Screen.width/originalWidth; // calculate hor scale
	scale.y = Screen.height/originalHeight; // calculate vert scale
	scale.z = 1;
	
	var svMat = GUI.matrix; // save current matrix
	
	// The skin is set before the font size so that the size lands on this skin.
	GUI.skin=skin;
	
	GUI.matrix=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,scale);
	GUI.skin.label.fontSize=30;

	// Draw the Background image
	GUI.Box(new Rect(0,0,1024,768),string.Empty,bgLayerStyle);
	
	// Back Button
	if(GUI.Button(new Rect(0,627,334,100),string.Empty,backButtonStyle))
	{
		// Play the button sound
		startUpSoundController.SendMessage("playButtonSound");
		
		// Go to Main Menu Screeen
		Application.LoadLevel("mainMenuScene");
	}
	
	
	// Sound Volume Setting Hud
	GUI.DrawTexture(new Rect(176,311,168,168),soundHud);
	// Sound Volume Setting Buttons
	if(GUI.Button(new Rect(333,432,64,57),string.Empty,plusButtonStyle))
	{
		// Play the button sound
		startUpSoundController.SendMessage("playButtonSound");
		
		// The counter stops at its limits, but the controller is still told to step the volume.
		soundProgressInc();
		startUpSoundController.SendMessage("soundVolumeInc");
	}
	
	if(GUI.Button(new Rect(130,432,64,57),string.Empty,minusButtonStyle))
	{
		startUpSoundController.SendMessage("playButtonSound");
		
		soundProgressDec();
		startUpSoundController.SendMessage("soundVolumeDec");
	}
	
	
	// FX Volume Setting Hud
	GUI.DrawTexture(new Rect(660,311,168,168),fxHud);
	// FX Volume Setting Buttons
	if(GUI.Button(new Rect(822,432,64,57),string.Empty,plusButtonStyle))
	{
		startUpSoundController.SendMessage("playButtonSound");
		
		FXProgressInc();
		startUpSoundController.SendMessage("FXVolumeInc");
	}
	
	if(GUI.Button(new Rect(617,432,64,57),string.Empty,minusButtonStyle))
	{
		startUpSoundController.SendMessage("playButtonSound");
		
		FXProgressDec();
		startUpSoundController.SendMessage("FXVolumeDec");
	}

	// Restore the original matrix
	GUI.matrix=svMat;
}

virtual public void  soundProgressInc (){
	if(soundCounter<8)
	{
		soundCounter++;
		// This is saved on every step so Start can restore the same level next time.
		PlayerPrefs.SetInt("soundHud",soundCounter);
	
		soundHud = hudTexture[soundCounter];
	}
}

virtual public void  soundProgressDec (){
	if(soundCounter>0)
	{
		soundCounter--;
		PlayerPrefs.SetInt("soundHud",soundCounter);

		soundHud = hudTexture[soundCounter];
	}
}

virtual public void  FXProgressInc (){
	if(fxCounter<8)
	{
		fxCounter++;
		PlayerPrefs.SetInt("fxHud",fxCounter);
	
		fxHud = hudTexture[fxCounter];
	}
}

virtual public void  FXProgressDec (){
	if(fxCounter>0)
	{
		fxCounter--;
		PlayerPrefs.SetInt("fxHud",fxCounter);

		fxHud = hudTexture[fxCounter];
	}
}
}
