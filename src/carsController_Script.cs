/*
 * Tracks race standing for the player car and five AI cars, and draws position, lap and wrong-way
 * text on a HUD scaled from a 1024x768 layout. Start resets every counter and activates the player
 * car chosen by the SelectedPlayerCar preference. It also hands that car to five named AI objects
 * by message and collects the checkPoints-tagged objects in sorted order. Each frame, Update turns
 * lap counts into score offsets and adds them to checkpoint indices to rank the player against the
 * enemies. It also checks the player's heading, and OnGUI draws the strings those steps leave
 * behind.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class carsController_Script : MonoBehaviour
{
// for GUI Scaling
private float originalWidth=1024.0f;
private float originalHeight=768.0f;
/// <summary>
/// Per-axis ratio of the current screen to the 1024x768 design size, rebuilt on every OnGUI call.
/// </summary>
private Vector3 scale;

public GUISkin skin;

public GameObject[] playerCarArray;

public GameObject[] enemyCarArray;

/// <summary>
/// Holds the five enemy progress scores; displayPositions overwrites slots 0-4 and sorts them
/// ascending each frame.
/// </summary>
public Array positionArray=new Array();   //position on the race track var


//for lap count
private GameObject[] checkPointsArray;

/// <summary>
/// These counts are static, so every instance shares them; this class only resets them in Start and
/// reads them in manageCarLaps.
/// </summary>
[System.NonSerialized]
public static int player_lapCount;
[System.NonSerialized]
public static int enemy1_lapCount;
[System.NonSerialized]
public static int enemy2_lapCount;
[System.NonSerialized]
public static int enemy3_lapCount;
[System.NonSerialized]
public static int enemy4_lapCount;
[System.NonSerialized]
public static int enemy5_lapCount;

/// <summary>
/// Lap count converted to a score offset of 135 per lap, so a later lap outranks any checkpoint
/// index below 135 on an earlier lap.
/// </summary>
public int player_lapCountCheck=0;
public int enemy1_lapCountCheck=0;
public int enemy2_lapCountCheck=0;
public int enemy3_lapCountCheck=0;
public int enemy4_lapCountCheck=0;
public int enemy5_lapCountCheck=0;

/// <summary>
/// Latest checkpoint index per car; player_checkPoint also indexes checkPointsArray in
/// wrongWayIndication.
/// </summary>
[System.NonSerialized]
public static int player_checkPoint;
[System.NonSerialized]
public static int enemy1_checkPoint;
[System.NonSerialized]
public static int enemy2_checkPoint;
[System.NonSerialized]
public static int enemy3_checkPoint;
[System.NonSerialized]
public static int enemy4_checkPoint;
[System.NonSerialized]
public static int enemy5_checkPoint;

/// <summary>
/// Progress score, which is the checkpoint index plus the lap offset; only player_Postion is
/// computed here.
/// </summary>
public int player_Postion=0;
public int enemy1_Postion=0;
public int enemy2_Postion=0;
public int enemy3_Postion=0;
public int enemy4_Postion=0;
public int enemy5_Postion=0;

private string positionText;
private string lapText;
private string wrongWayText;

public GUIStyle randomTextStyle;
public GUIStyle speedTextStyle;

// Use this for initialization
virtual public void  Start (){
	player_lapCount=0;
	enemy1_lapCount=0;
	enemy2_lapCount=0;
	enemy3_lapCount=0;
	enemy4_lapCount=0;
	enemy5_lapCount=0;
	
	player_lapCountCheck=0;
	enemy1_lapCountCheck=0;
	enemy2_lapCountCheck=0;
	enemy3_lapCountCheck=0;
	enemy4_lapCountCheck=0;
	enemy5_lapCountCheck=0;
	
	player_checkPoint=0;
	enemy1_checkPoint=0;
	enemy2_checkPoint=0;
	enemy3_checkPoint=0;
	enemy4_checkPoint=0;
	enemy5_checkPoint=0;
	
	player_Postion=0;
	enemy1_Postion=0;
	enemy2_Postion=0;
	enemy3_Postion=0;
	enemy4_Postion=0;
	enemy5_Postion=0;
	
	// The stored car choice is 1-based, hence the -1 to reach the array slot.
	playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1].SetActive(true);
	
	// Each AI script is fetched by its type name string and receives the player car through
	// SendMessage, so these object names must exist in the scene.
	GameObject.Find("Enemy_AICar01").GetComponent("AI_Script1").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1]);
	GameObject.Find("Enemy_AICar02").GetComponent("AI_Script").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1]);
	GameObject.Find("Enemy_AICar03").GetComponent("AI_Script2").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1]);
	GameObject.Find("Enemy_AICar04").GetComponent("AI_Script3").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1]);
	GameObject.Find("Enemy_AICar05").GetComponent("AI_Script3").SendMessage("getPlayerCar",playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1]);

	checkPointsArray=GameObject.FindGameObjectsWithTag("checkPoints");
	// Sorting makes checkpoint indices line up with positions in this array, which
	// wrongWayIndication relies on.
	checkPointsArray=SortingGO_Script.SortArray(checkPointsArray);
}

// Update is called once per frame
virtual public void  Update (){
	// manageCarLaps runs first so that displayPositions uses this frame's lap offsets.
	manageCarLaps();
	displayPositions();
	displayLaps();
	wrongWayIndication();
}

virtual public void  manageCarLaps (){

	// Example: lap 2 gives 270; counts above 4 match no branch and keep the previous offset.
	if(player_lapCount==0)
		player_lapCountCheck=0;
	else if(player_lapCount==1)
		player_lapCountCheck=135;
	else if(player_lapCount==2)
		player_lapCountCheck=270;
	else if(player_lapCount==3)
		player_lapCountCheck=405;
	else if(player_lapCount==4)
		player_lapCountCheck=540;
	
	if(enemy1_lapCount==0)
		enemy1_lapCountCheck=0;
	else if(enemy1_lapCount==1)
		enemy1_lapCountCheck=135;
	else if(enemy1_lapCount==2)
		enemy1_lapCountCheck=270;
	else if(enemy1_lapCount==3)
		enemy1_lapCountCheck=405;
	else if(enemy1_lapCount==4)
		enemy1_lapCountCheck=540;
	
	if(enemy2_lapCount==0)
		enemy2_lapCountCheck=0;
	else if(enemy2_lapCount==1)
		enemy2_lapCountCheck=135;
	else if(enemy2_lapCount==2)
		enemy2_lapCountCheck=270;
	else if(enemy2_lapCount==3)
		enemy2_lapCountCheck=405;
	else if(enemy2_lapCount==4)
		enemy2_lapCountCheck=540;
	
	if(enemy3_lapCount==0)
		enemy3_lapCountCheck=0;
	else if(enemy3_lapCount==1)
		enemy3_lapCountCheck=135;
	else if(enemy3_lapCount==2)
		enemy3_lapCountCheck=270;
	else if(enemy3_lapCount==3)
		enemy3_lapCountCheck=405;
	else if(enemy3_lapCount==4)
		enemy3_lapCountCheck=540;
	
	if(enemy4_lapCount==0)
		enemy4_lapCountCheck=0;
	else if(enemy4_lapCount==1)
		enemy4_lapCountCheck=135;
	else if(enemy4_lapCount==2)
		enemy4_lapCountCheck=270;
	else if(enemy4_lapCount==3)
		enemy4_lapCountCheck=405;
	else if(enemy4_lapCount==4)
		enemy4_lapCountCheck=540;
	
	if(enemy5_lapCount==0)
		enemy5_lapCountCheck=0;
	else if(enemy5_lapCount==1)
		enemy5_lapCountCheck=135;
	else if(enemy5_lapCount==2)
		enemy5_lapCountCheck=270;
	else if(enemy5_lapCount==3)
		enemy5_lapCountCheck=405;
	else if(enemy5_lapCount==4)
		enemy5_lapCountCheck=540;
}

virtual public void  displayLaps (){
	// The total is fixed at 2 in the text, so one completed lap shows "1/2".
	lapText= player_lapCount.ToString()+"/"+"2";
}

virtual public void  displayPositions (){
	player_Postion=player_checkPoint+player_lapCountCheck;
	
	positionArray[0]=enemy1_checkPoint+enemy1_lapCountCheck;
	positionArray[1]=enemy2_checkPoint+enemy2_lapCountCheck;
	positionArray[2]=enemy3_checkPoint+enemy3_lapCountCheck;
	positionArray[3]=enemy4_checkPoint+enemy4_lapCountCheck;
	positionArray[4]=enemy5_checkPoint+enemy5_lapCountCheck;
	
	// After the ascending sort, index 4 holds the leading enemy, so p1 through p5 run from highest
	// to lowest score.
	positionArray.sort();
	
	int p1=(int)positionArray[4];
	int p2=(int)positionArray[3];
	int p3=(int)positionArray[2];
	int p4=(int)positionArray[1];
	int p5=(int)positionArray[0];
	
	// Example: enemy scores 300, 280, 150, 140 and 20 with a player score of 200 give "3/6". When
	// the player ties an enemy, no branch matches and the previous text stays.
	if(player_Postion>p1)
		positionText="1/6";
	if(player_Postion<p1&&player_Postion>p2)
		positionText="2/6";
	if(player_Postion<p2&&player_Postion>p3)
		positionText="3/6";
	if(player_Postion<p3&&player_Postion>p4)
		positionText="4/6";
	if(player_Postion<p4&&player_Postion>p5)
		positionText="5/6";
	if(player_Postion<p5)
		positionText="6/6";
}

virtual public void  wrongWayIndication (){
	// A non-negative dot product means the car faces within 90 degrees of the current checkpoint's
	// forward axis; otherwise the warning shows.
	if(Vector3.Dot(checkPointsArray[player_checkPoint].transform.forward,playerCarArray[PlayerPrefs.GetInt("SelectedPlayerCar")-1].transform.forward) >= 0)
		wrongWayText=string.Empty;
	else
		wrongWayText="Wrong Way";
}

virtual public void  OnGUI (){
	// Example: a 2048x1536 screen gives a scale of 2 on both axes, so the fixed rects below double
	// in size.
	scale.x = Screen.width/originalWidth; // calculate hor scale
	scale.y = Screen.height/originalHeight; // calculate vert scale
	scale.z = 1;
	
	// Saved so the scaled matrix is restored before other OnGUI code runs.
	var svMat = GUI.matrix; // save current matrix
	
	GUI.matrix=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,scale);
	GUI.skin=skin;
	// GUI.skin now refers to the assigned skin asset, so these font sizes change that asset
	// itself.
	GUI.skin.button.fontSize=30;
	GUI.skin.label.fontSize=40;
	
	// Display Wrong Way hud
	GUI.Label(new Rect(380,160,300,50),wrongWayText,randomTextStyle);
	
	// When the game is not pause display position hud and lap
	if(!PauseController_Script.paused)
	{
		// Position and lap text hide while the game is paused; the wrong-way text shows
		// regardless.
		GUI.Label(new Rect(20,96,120,60),positionText,randomTextStyle);
		GUI.Label(new Rect(925,95,130,65),lapText,randomTextStyle);
	}
	
	// Restore the original matrix
	GUI.matrix=svMat;
}
}
