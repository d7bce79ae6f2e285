/*
 * Drives the player car and draws its race HUD. Update derives engine RPM from the front wheels,
 * lets ShiftGears pick a gear, and applies motor torque scaled by speedFactor. The on-screen race
 * and brake buttons set speedFactor to 1, 0 or -1 once Timer_Script.startRace is true. OnGUI also
 * cycles the camera views and shows the speed, and its control block is skipped while the static
 * disableControls is set.
 */
using UnityEngine;

[System.Serializable]
public class PlayerCar_Script : MonoBehaviour {

	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
 
	/// <summary>
	/// Indexed by CurrentGear, so it must be non-empty and CurrentGear must stay within its bounds.
	/// </summary>
	public float[] GearRatio;
	public int CurrentGear;
	
	public float EngineTorque = 600;
	public float MaxEngineRPM = 3000;
	public float MinEngineRPM = 1000;
	private float EngineRPM;
	
	private GameObject[] checkPointsArray;
	
	[System.NonSerialized]
	public static bool disableControls = false;
	
	private float originalWidth = 1024f;
	private float originalHeight = 768f;
	private Vector3 scale;
	public GUISkin skin;
	
	public float speedFactor;
	public float throttle = 10f;
	public bool offRoad;
	public int speedoMeter;
	public GameObject backLightOne;
	public GameObject backLightTwo;
	public GameObject carFollowSoundGO;
	public Transform[] checkpointsArray;
	public StartUpSoundController_Script startUpSoundController;
	private int cameraCounter;
	
	[System.NonSerialized]
	public static int packageBarWidth = 500;
	
	public Texture bgLayertopTexture;
	public Texture bgLayerbottomTexture;
	
	public GUIStyle raceButtonStyle;
	public GUIStyle brakeButtonStyle;
	public GUIStyle reverseButtonStyle;
	public GUIStyle resetButtonStyle;
	public GUIStyle cameraButtontStyle;
	
	public GUIStyle speedTextStyle;
	
	public virtual void  Start () {
		backLightOne.SetActive(false);
		backLightTwo.SetActive(false);
		assignCenterOfMassToSelectedCar();
		checkPointsArray = GameObject.FindGameObjectsWithTag("checkPoints");
		checkPointsArray = SortingGO_Script.SortArray(checkPointsArray);
		
		startUpSoundController = (StartUpSoundController_Script)FindObjectOfType(typeof(StartUpSoundController_Script));
		startUpSoundController.SendMessage("setGamePlayBGMusic");
		
		carFollowSoundGO = GameObject.Find("StartUpController");
		
		cameraCounter = 0;
		GameObject.Find("FrontCamera").camera.enabled = false;
	}
	
	public virtual void  Update () {
		// Drag is cleared every frame and raised again in OnGUI only while the race or brake
		// button is held, so it falls back once they are released.
		rigidbody.drag = 0;
		// Mean front-wheel rpm times the gear ratio; e.g. wheels at 400 and 600 rpm in a gear of
		// ratio 4 give 2000.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm)/2 * GearRatio[CurrentGear];
		ShiftGears();
		// Torque falls as the ratio rises and follows the sign of speedFactor; e.g. 600 / 2 * 1
		// gives 300 per wheel, or -300 while braking.
		FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedFactor;
		FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * speedFactor;
		
		if( Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer )
		{
			// Gives up to 10 degrees either way for input in -1..1; tilt readings beyond 1 steer
			// further.
			FrontLeftWheel.steerAngle  = 10 * Input.acceleration.x;
			FrontRightWheel.steerAngle = 10 * Input.acceleration.x;
		}
		else
		{
			FrontLeftWheel.steerAngle  = 10 * Input.GetAxis("Horizontal");
			FrontRightWheel.steerAngle = 10 * Input.GetAxis("Horizontal");
		}
		
		
		// Speed magnitude times 1.2, truncated; e.g. 25 gives 30.
		speedoMeter = (int)(rigidbody.velocity.magnitude * 1.2f);
		
		carFollowSoundGO.transform.position = transform.position;
	}
	
	public virtual void  ShiftGears() {
		int appropriateGear;
		// Picks the lowest-index gear whose left-wheel rpm times ratio is under MaxEngineRPM; e.g.
		// left rpm 500 with ratios {6,4,2}: gear 0 gives 3000, which is not under 3000, so gear 1
		// (2000) is chosen. If no gear qualifies, the current gear is kept.
		if ( EngineRPM >= MaxEngineRPM ) {
			appropriateGear = CurrentGear;
			
			for (int i = 0 ;i < GearRatio.Length ; i ++ ) 
			{
				if ( FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM ) 
				{
					appropriateGear = i;
					break;
				}
			}
			
			CurrentGear = appropriateGear;
		}
		
		// Uses the EngineRPM computed before any up-shift above, scanning from the highest index
		// down for the first product over MinEngineRPM.
		if (EngineRPM <= MinEngineRPM ) 
		{
			appropriateGear = CurrentGear;
			
			for ( int j = GearRatio.Length-1; j >= 0 ;j -- ) 
			{
				if ( FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM ) 
				{
					appropriateGear = j;
					break;
				}
			}
			
			CurrentGear = appropriateGear;
		}
	}
	
	public virtual void  OnGUI () {
		
		scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
        GUI.skin = skin;
		
		GUI.skin.button.fontSize = 30;
		GUI.skin.label.fontSize = 40;
		
		GUI.DrawTexture( new Rect(0 , 0 , 1024 , 200) ,bgLayertopTexture );
		
		if(!disableControls)
		{	
			if(GUI.RepeatButton(new Rect(890 , 545 , 105 , 220) , "" , raceButtonStyle))
			{
				backLightOne.SetActive(false);
				backLightTwo.SetActive(false);
				if(Timer_Script.startRace)
				{
					rigidbody.drag = 0.1f;
					speedFactor = 1;
				}
			}
			else
			{
				if(Timer_Script.startRace)
				speedFactor = 0;
			}
			
			// This is checked after the race button, so when both are held the brake's speedFactor
			// of -1 and drag of 1 win.
			if(GUI.RepeatButton(new Rect(20 , 560 , 100 , 200) , "" , brakeButtonStyle))
			{
				backLightOne.SetActive(true);
				backLightTwo.SetActive(true);
				
				if(Timer_Script.startRace)
				{
					rigidbody.drag = 1;
					
					speedFactor = -1;
				}
			}
			else
			{
				backLightOne.SetActive(false);
				backLightTwo.SetActive(false);
			}
			
			if(GUI.Button(new Rect( -10 , 175 , 135 , 125 ), "" , cameraButtontStyle))
			{
				// Cycles 0, 1, 2: a farther follow view, then the front camera, then the main
				// camera at distance 25 and height 8.
				if(cameraCounter == 0)
				{
					CameraSmoothFollow_Script.distance = 40;
					CameraSmoothFollow_Script.height = 12;
					
					cameraCounter = 1;
				}
				else if(cameraCounter == 1)
				{
					GameObject.Find("FrontCamera").camera.enabled = true;
					GameObject.Find("Main Camera").camera.enabled = false;
					cameraCounter = 2;
				}
				else if(cameraCounter == 2)
				{
					GameObject.Find("FrontCamera").camera.enabled = false;
					GameObject.Find("Main Camera").camera.enabled = true;
					CameraSmoothFollow_Script.distance = 25;
					CameraSmoothFollow_Script.height = 8;
					cameraCounter = 0;
				}
				
			}
			
			
		}
		
		GUI.Label(new Rect(460 , 75 , 100 , 50),speedoMeter.ToString() , speedTextStyle);
		
		GUI.matrix = svMat;
	}
	
	/// <summary>
	/// Unlike the brake button, this sets speedFactor to -1 even before the race starts; only the
	/// drag of 4 waits for startRace.
	/// </summary>
	public virtual void  breakCar() {
		
		backLightOne.SetActive(true);
		backLightTwo.SetActive(true);
		if(Timer_Script.startRace)
		rigidbody.drag = 4;
		
		Debug.Log("Break Method Call");
		speedFactor = -1;
	}
	
	public virtual void  moveCar() {
		
		Debug.Log("Move Method Call");
		backLightOne.SetActive(false);
		backLightTwo.SetActive(false);
		
	}
	
	public virtual void  assignCenterOfMassToSelectedCar() {
		
		int carNumberValue = PlayerPrefs.GetInt( "SelectedPlayerCar" );
		
		// Car numbers 1 to 6 get fixed offsets; any other value leaves the center of mass the
		// physics engine computed.
		if(carNumberValue == 1)
		rigidbody.centerOfMass = new Vector3(0.030f , 0 , 0);
		else if(carNumberValue == 2)
		rigidbody.centerOfMass = new Vector3(-0.038f , 0.1f , 0);
		else if(carNumberValue == 3)
		rigidbody.centerOfMass = new Vector3(0.030f , 0.1f , 0);
		else if(carNumberValue == 4)
		rigidbody.centerOfMass = new Vector3(-0.085f , 0.1f , 0);
		else if(carNumberValue == 5)
		rigidbody.centerOfMass = new Vector3(-0.052f , 0.1f , 0);
		else if(carNumberValue == 6)
		rigidbody.centerOfMass = new Vector3(0.030f , 0 , 0);
	}

}
