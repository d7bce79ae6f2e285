/// <summary>
/// Runs the garage car picker, which shows one car at a time; each car is driven by
/// GarageCar_Script physics. carsButtonCounter is the 1-based number of the shown car, restored
/// from the SelectedPlayerCar pref in Start. Next or Previous acts only after
/// GarageTarget1Controller_Script's collision sets isNotDisableFunction; it then activates the
/// neighbouring car, makes targetArray[0] a trigger and unfreezes the cars. When
/// GarageTarget2Controller_Script1 reports a collision, Update makes that target solid again, moves
/// the car that was left back to a fixed position, hides it and saves the new pick.
/// </summary>
[System.Serializable]
public class GarageController_Script : UnityEngine.MonoBehaviour
{
    private float originalWidth;
    private float originalHeight;
    private UnityEngine.Vector3 scale;
    public UnityEngine.GUISkin skin;
    /// <summary>
    /// This is the 1-based number of the car shown, from 1 to 6; grageCarsArray[carsButtonCounter -
    /// 1] is the active car.
    /// </summary>
    private int carsButtonCounter;
    /// <summary>
    /// The cars are addressed by index 0 to 5, so a pick of 1 to 6 maps to index pick - 1.
    /// </summary>
    public UnityEngine.GameObject[] grageCarsArray;
    public UnityEngine.GameObject[] targetArray;
    /// <summary>
    /// Holds the direction of the last switch, which tells Update whether the car to hide is one
    /// below (counter - 2) or one above (counter) the new index.
    /// </summary>
    private bool isNext;
    /// <summary>
    /// It is static so GarageTarget1Controller_Script can set it on collision; Next and Previous
    /// only act while it is true.
    /// </summary>
    public static bool isNotDisableFunction;
    public StartUpSoundController_Script startUpSoundController;
    public GarageCar_Script currentGarageCar;
    public UnityEngine.GUIStyle nextButtonStyle;
    public UnityEngine.GUIStyle previousButtonStyle;
    public UnityEngine.GUIStyle backButtonStyle;
    public UnityEngine.GUIStyle raceButtonStyle;
    public UnityEngine.Texture bgBanner;
    public GarageController_Script ()
    {
        originalWidth = 1024f;
        originalHeight = 768f;
        // The counter starts at 1 so the first car shows when no pick is saved.
        carsButtonCounter = 1;
    }
    public virtual void  Start (  )
    {
        // The saved value must be between 1 and grageCarsArray's length, because it is used as
        // pick - 1.
        if ( UnityEngine.PlayerPrefs.HasKey ("SelectedPlayerCar") )
        {
            carsButtonCounter = UnityEngine.PlayerPrefs.GetInt ("SelectedPlayerCar");
            this.grageCarsArray [ carsButtonCounter - 1 ].SetActive ( true ) ;
        }
        else
        {
            carsButtonCounter = 1;
            this.grageCarsArray [ carsButtonCounter - 1 ].SetActive ( true ) ;
        }
        this.startUpSoundController = ( StartUpSoundController_Script ) UnityEngine.Object.FindObjectOfType ( typeof ( StartUpSoundController_Script ) ) ;
        this.currentGarageCar = ( GarageCar_Script ) UnityEngine.Object.FindObjectOfType ( typeof ( GarageCar_Script ) ) ;
        // Next and Previous stay inactive until a car collides with
        // GarageTarget1Controller_Script, which sets this flag back to true. The static Target2
        // flag is cleared too, so a visit starts as the first one does and does not act on the
        // last visit's contact.
        isNotDisableFunction = false;
        GarageTarget2Controller_Script1.setTriggerOFF = false;
    }
    public virtual void  Update (  )
    {
        // setTriggerOFF stays true until the next button press, so after the second target is hit
        // this block runs every frame, saving the pick and repositioning the hidden car each time.
        if ( GarageTarget2Controller_Script1.setTriggerOFF == true )
        {
            this.targetArray [ 0 ].collider.isTrigger = false;
            if ( this.isNext == true )
            {
                // For example, Next from car 2 to car 3 sets isNext, so grageCarsArray[1] (car 2)
                // is moved and hidden while car 3 at index 2 stays.
                this.grageCarsArray [ carsButtonCounter - 2 ].transform.localPosition = new UnityEngine.Vector3 ( -29.47121f , -11.43495f , -79.96838f ) ;
                this.grageCarsArray [ carsButtonCounter - 2 ].SetActive ( false ) ;
                UnityEngine.PlayerPrefs.SetInt ( "SelectedPlayerCar" , carsButtonCounter ) ;
            }
            else
            {
                // For example, after Previous from car 3 to car 2 the counter is 2, so
                // grageCarsArray[2] (car 3) is the one hidden.
                this.grageCarsArray [ carsButtonCounter ].transform.localPosition = new UnityEngine.Vector3 ( -29.47121f , -11.43495f , -79.96838f ) ;
                this.grageCarsArray [ carsButtonCounter ].SetActive ( false ) ;
                UnityEngine.PlayerPrefs.SetInt ( "SelectedPlayerCar" , carsButtonCounter ) ;
            }
        }
    }
    /// <summary>
    /// Lays the screen out in 1024 by 768 design units scaled to the real screen.
    /// </summary>
    public virtual void  OnGUI (  )
    {
        scale.x = (UnityEngine.Screen.width/originalWidth);
        scale.y = (UnityEngine.Screen.height/originalHeight);
        scale.z = 1;
        UnityEngine.Matrix4x4 svMat = UnityEngine.GUI.matrix;
        UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, scale);
        UnityEngine.GUI.skin = skin;
        UnityEngine.GUI.skin.button.fontSize = 30;
        UnityEngine.GUI.DrawTexture ( new UnityEngine.Rect ( 0 , 611 , 1024 , 118 ) , this.bgBanner ) ;
        // this is use when user selected select cars(select cars)
        if ( UnityEngine.GUI.Button(new UnityEngine.Rect ( 690 , 627 , 334 , 100 ) , string.Empty , this.raceButtonStyle ) )
        {
            // The pick is saved on Race as well, because Update only saves it after a switch
            // reaches the second target.
            UnityEngine.PlayerPrefs.SetInt ( "SelectedPlayerCar" , carsButtonCounter ) ;
            this.startUpSoundController.SendMessage ("playButtonSound") ;
            // freezeCar is static and outlives the scene, so it is cleared before leaving.
            GarageCar_Script.freezeCar = false;
            UnityEngine.Application.LoadLevel ("levelScene") ;
        }
        // this is use when press back button(Back)
        if ( UnityEngine.GUI.Button(new UnityEngine.Rect ( 0 , 627 , 334 , 100 ) , string.Empty , this.backButtonStyle ) )
        {
            this.startUpSoundController.SendMessage ("playButtonSound") ;
            GarageCar_Script.freezeCar = false;
            UnityEngine.Application.LoadLevel ("mainMenuScene") ;
        }
        // Next is only drawn below car 6 and Previous only above car 1, which keeps the counter
        // within 1 to 6.
        if ( carsButtonCounter < 6 )
        {
            if ( UnityEngine.GUI.Button(new UnityEngine.Rect ( 920 , 320 , 67 , 76 ) , string.Empty , this.nextButtonStyle ) )
            {
                this.startUpSoundController.SendMessage ("playButtonSound") ;
                // isNotDisableFunction is cleared on each switch, so further presses do nothing
                // until the newly shown car hits the first target; the press sound still plays.
                if ( carsButtonCounter < 6 && isNotDisableFunction == true )
                {
                    // Every case does the same steps. For example, at car 2, grageCarsArray[2]
                    // (car 3) is activated and the counter becomes 3.
                    switch ( carsButtonCounter )
                    {
                        case 1 : 
                        {
                            GarageCar_Script.freezeCar = false;
                            // Clearing the static flag stops Update from hiding cars until
                            // GarageTarget2Controller_Script1 reports a new collision.
                            GarageTarget2Controller_Script1.setTriggerOFF = false;
                            // As a trigger, the target lets the new car pass through it until
                            // Target2's collision makes Update turn it solid again.
                            this.targetArray [ 0 ].collider.isTrigger = true;
                            this.grageCarsArray [ carsButtonCounter ].SetActive ( true ) ;
                            this.isNext = true;
                            isNotDisableFunction = false;
                            carsButtonCounter ++ ;
                            break;
                        }
                        case 2 : 
                        {
                            GarageCar_Script.freezeCar = false;
                            GarageTarget2Controller_Script1.setTriggerOFF = false;
                            this.targetArray [ 0 ].collider.isTrigger = true;
                            this.grageCarsArray [ carsButtonCounter ].SetActive ( true ) ;
                            this.isNext = true;
                            isNotDisableFunction = false;
                            carsButtonCounter ++ ;
                            break;
                        }
                        case 3 : 
                        {
                            GarageCar_Script.freezeCar = false;
                            GarageTarget2Controller_Script1.setTriggerOFF = false;
                            this.targetArray [ 0 ].collider.isTrigger = true;
                            this.grageCarsArray [ carsButtonCounter ].SetActive ( true ) ;
                            this.isNext = true;
                            isNotDisableFunction = false;
                            carsButtonCounter ++ ;
                            break;
                        }
                        case 4 : 
                        {
                            GarageCar_Script.freezeCar = false;
                            GarageTarget2Controller_Script1.setTriggerOFF = false;
                            this.targetArray [ 0 ].collider.isTrigger = true;
                            this.grageCarsArray [ carsButtonCounter ].SetActive ( true ) ;
                            this.isNext = true;
                            isNotDisableFunction = false;
                            carsButtonCounter ++ ;
                            break;
                        }
                        case 5 : 
                        {
                            GarageCar_Script.freezeCar = false;
                            GarageTarget2Controller_Script1.setTriggerOFF = false;
                            this.targetArray [ 0 ].collider.isTrigger = true;
                            this.grageCarsArray [ carsButtonCounter ].SetActive ( true ) ;
                            this.isNext = true;
                            isNotDisableFunction = false;
                            carsButtonCounter ++ ;
                            break;
                        }
                        case 6 : 
                        {
                            GarageCar_Script.freezeCar = false;
                            GarageTarget2Controller_Script1.setTriggerOFF = false;
                            this.targetArray [ 0 ].collider.isTrigger = true;
                            this.grageCarsArray [ carsButtonCounter ].SetActive ( true ) ;
                            this.isNext = true;
                            isNotDisableFunction = false;
                            carsButtonCounter ++ ;
                            break;
                        }
                    }
                }
            }
        }
        if ( carsButtonCounter > 1 )
        {
            if ( UnityEngine.GUI.Button(new UnityEngine.Rect ( 30 , 320 , 67 , 76 ) , string.Empty , this.previousButtonStyle ) )
            {
                UnityEngine.Debug.Log ("Couter Value" + carsButtonCounter) ;
                this.startUpSoundController.SendMessage ("playButtonSound") ;
                if ( carsButtonCounter > 1 && isNotDisableFunction == true )
                {
                    // This mirrors Next. For example, at car 3, grageCarsArray[1] (car 2) is
                    // activated and the counter becomes 2.
                    switch ( carsButtonCounter )
                    {
                        case 2 : 
                        {
                            GarageCar_Script.freezeCar = false;
                            GarageTarget2Controller_Script1.setTriggerOFF = false;
                            this.targetArray [ 0 ].collider.isTrigger = true;
                            this.grageCarsArray [ carsButtonCounter - 2 ].SetActive ( true ) ;
                            this.isNext = false;
                            isNotDisableFunction = false;
                            carsButtonCounter -- ;
                            break;
                        }
                        case 3 : 
                        {
                            GarageCar_Script.freezeCar = false;
                            GarageTarget2Controller_Script1.setTriggerOFF = false;
                            this.targetArray [ 0 ].collider.isTrigger = true;
                            this.grageCarsArray [ carsButtonCounter - 2 ].SetActive ( true ) ;
                            this.isNext = false;
                            isNotDisableFunction = false;
                            carsButtonCounter -- ;
                            break;
                        }
                        case 4 : 
                        {
                            GarageCar_Script.freezeCar = false;
                            GarageTarget2Controller_Script1.setTriggerOFF = false;
                            this.targetArray [ 0 ].collider.isTrigger = true;
                            this.grageCarsArray [ carsButtonCounter - 2 ].SetActive ( true ) ;
                            this.isNext = false;
                            isNotDisableFunction = false;
                            carsButtonCounter -- ;
                            break;
                        }
                        case 5 : 
                        {
                            GarageCar_Script.freezeCar = false;
                            GarageTarget2Controller_Script1.setTriggerOFF = false;
                            this.targetArray [ 0 ].collider.isTrigger = true;
                            this.grageCarsArray [ carsButtonCounter - 2 ].SetActive ( true ) ;
                            this.isNext = false;
                            isNotDisableFunction = false;
                            carsButtonCounter -- ;
                            break;
                        }
                        case 6 : 
                        {
                            GarageCar_Script.freezeCar = false;
                            GarageTarget2Controller_Script1.setTriggerOFF = false;
                            this.targetArray [ 0 ].collider.isTrigger = true;
                            this.grageCarsArray [ carsButtonCounter - 2 ].SetActive ( true ) ;
                            this.isNext = false;
                            isNotDisableFunction = false;
                            carsButtonCounter -- ;
                            break;
                        }
                    }
                }
            }
        }
        // Restores the saved matrix so later OnGUI drawing is not scaled.
        UnityEngine.GUI.matrix = svMat;
    }
}
