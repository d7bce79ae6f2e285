/// <summary>
/// Shows the race results and unlocks levels by the player's place. Start runs
/// levelUnlockingManagment, which finds the "User" row in Timer_Script's ranking, saves that rank,
/// may unlock the next level and shows an ad; Start then creates any missing displayUnlockedLevel
/// flags at 1. OnGUI draws six rows of times and names in rank order, a banner while a level is
/// unlocked and its display flag is 1, and Restart and Main Menu buttons. OnDestroy sets the shown
/// banners' flags to 0, so each banner appears on one visit only.
/// </summary>
[System.Serializable]
public class GameOverController_Script : UnityEngine.MonoBehaviour
{
    private float originalWidth;
    private float originalHeight;
    private UnityEngine.Vector3 scale;
    public UnityEngine.GUISkin skin;
    private UnityEngine.GameObject[] destroyObjects;
    public PauseController_Script pauseCotroller;
    public UnityEngine.GUIStyle bgLayerStyle;
    public UnityEngine.GUIStyle labelsSyle;
    public UnityEngine.GUIStyle labelsSyle02;
    public UnityEngine.GUIStyle restartButtonSyle;
    public UnityEngine.GUIStyle mainMenuButtonSyle;
    public GameOverController_Script()
    {
        originalWidth = 1024f;
        originalHeight = 768f;
    }
    public virtual void  Start (  )
    {
        // The pause controller is looked up first: levelUnlockingManagment shows its interstitial.
        pauseCotroller = ( PauseController_Script )UnityEngine.Object.FindObjectOfType ( typeof ( PauseController_Script ) ) ;
        levelUnlockingManagment ( ) ;
        // Each display flag is created only when the key is missing, so it starts at 1 just once.
        // After OnDestroy sets it to 0, that level's banner stays hidden on every later visit.
        if ( UnityEngine.PlayerPrefs.HasKey ("displayUnlockedLevel2") )
        {
            UnityEngine.Debug.Log ("haskey") ;
        }
        else
        {
            UnityEngine.PlayerPrefs.SetInt ( "displayUnlockedLevel2" , 1 ) ;
        }
        if ( UnityEngine.PlayerPrefs.HasKey ("displayUnlockedLevel3") )
        {
            UnityEngine.Debug.Log ("haskey") ;
        }
        else
        {
            UnityEngine.PlayerPrefs.SetInt ( "displayUnlockedLevel3" , 1 ) ;
        }
        if ( UnityEngine.PlayerPrefs.HasKey ("displayUnlockedLevel4") )
        {
            UnityEngine.Debug.Log ("haskey") ;
        }
        else
        {
            UnityEngine.PlayerPrefs.SetInt ( "displayUnlockedLevel4" , 1 ) ;
        }
    }
    public virtual void  Update (  )
    {
    }
    public virtual void  OnGUI (  )
    {
        scale.x = (UnityEngine.Screen.width / originalWidth);
        scale.y = (UnityEngine.Screen.height / originalHeight);
        scale.z = 1;
        UnityEngine.Matrix4x4 svMat = UnityEngine.GUI.matrix;
        UnityEngine.GUI.skin = skin;
        UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, scale);
        UnityEngine.GUI.skin.label.fontSize = 30;
        UnityEngine.GUI.Box ( new UnityEngine.Rect ( 0 , 0 , 1024 , 768 ) , string.Empty , this.bgLayerStyle ) ;
        // Both buttons clear Timer_Script.hashTemp before leaving, so the next race starts with an
        // empty name table. OnDestroy is called here directly and again by Unity when the scene
        // unloads; the second call finds the flags already 0 and changes nothing.
        if ( UnityEngine.GUI.Button ( new UnityEngine.Rect ( 0 , 627 , 334 , 100 ) , string.Empty , this.restartButtonSyle ) )
        {
            Timer_Script.hashTemp.Clear ( ) ;
            UnityEngine.Application.LoadLevel ("loadingScene") ;
            this.OnDestroy ( ) ;
        }
        if ( UnityEngine.GUI.Button ( new UnityEngine.Rect ( 690 , 627 , 334 , 100 ) , string.Empty , this.mainMenuButtonSyle ) )
        {
            MainMenuController_Script.isFromGamePlay = false;
            Timer_Script.hashTemp.Clear ( ) ;
            UnityEngine.Application.LoadLevel ("mainMenuScene") ;
            this.OnDestroy ( ) ;
        }
        // A banner needs both the level unlocked and its display flag still at 1. All three
        // banners use the same rectangle at 110, 580.
        if ( UnityEngine.PlayerPrefs.GetInt ("displayUnlockedLevel2") == 1 && UnityEngine.PlayerPrefs.GetInt ("UnlockedLevel2") == 1 )
        {
            UnityEngine.GUI.Label ( new UnityEngine.Rect ( 110 , 580 , 400 , 400 ) , "Level 2 Unlocked" , this.labelsSyle ) ;
        }
        if ( UnityEngine.PlayerPrefs.GetInt ("displayUnlockedLevel3") == 1 && UnityEngine.PlayerPrefs.GetInt ("UnlockedLevel3") == 1 )
        {
            UnityEngine.GUI.Label ( new UnityEngine.Rect ( 110 , 580 , 400 , 400 ) , "Level 3 Unlocked" , this.labelsSyle ) ;
        }
        if ( UnityEngine.PlayerPrefs.GetInt ("displayUnlockedLevel4") == 1 && UnityEngine.PlayerPrefs.GetInt ("UnlockedLevel4") == 1 )
        {
            UnityEngine.GUI.Label ( new UnityEngine.Rect ( 110 , 580 , 400 , 400 ) , "Level 4 Unlocked" , this.labelsSyle ) ;
        }
        // timePositionArray is read in rank order, first place at index 0 through sixth at index
        // 5. Each entry is converted to float and formatted as a time by Timer_Script.
        UnityEngine.GUI.Label ( new UnityEngine.Rect ( 760 , 275 , 400 , 400 ) , Timer_Script.setTimeFormatforDisplay ( System.Convert.ToSingle ( Timer_Script.timePositionArray [ 0 ] ) ) , this.labelsSyle ) ;
        UnityEngine.GUI.Label ( new UnityEngine.Rect ( 760 , 320 , 200 , 200 ) , Timer_Script.setTimeFormatforDisplay ( System.Convert.ToSingle ( Timer_Script.timePositionArray [ 1 ] ) ) , this.labelsSyle ) ;
        UnityEngine.GUI.Label ( new UnityEngine.Rect ( 760 , 365 , 200 , 200 ) , Timer_Script.setTimeFormatforDisplay ( System.Convert.ToSingle ( Timer_Script.timePositionArray [ 2 ] ) ) , this.labelsSyle ) ;
        UnityEngine.GUI.Label ( new UnityEngine.Rect ( 760 , 410 , 200 , 200 ) , Timer_Script.setTimeFormatforDisplay ( System.Convert.ToSingle ( Timer_Script.timePositionArray [ 3 ] ) ) , this.labelsSyle ) ;
        UnityEngine.GUI.Label ( new UnityEngine.Rect ( 760 , 455 , 200 , 200 ) , Timer_Script.setTimeFormatforDisplay ( System.Convert.ToSingle ( Timer_Script.timePositionArray [ 4 ] ) ) , this.labelsSyle ) ;
        UnityEngine.GUI.Label ( new UnityEngine.Rect ( 760 , 500 , 200 , 200 ) , Timer_Script.setTimeFormatforDisplay ( System.Convert.ToSingle ( Timer_Script.timePositionArray [ 5 ] ) ) , this.labelsSyle ) ;
        // The same entries serve as keys into hashTemp, which gives the car name for each row
        // beside its time.
        UnityEngine.GUI.Label ( new UnityEngine.Rect ( 430 , 265 , 400 , 400 ) , string.Empty + Timer_Script.hashTemp [ Timer_Script.timePositionArray [ 0 ] ] , this.labelsSyle02 ) ;
        UnityEngine.GUI.Label ( new UnityEngine.Rect ( 430 , 310 , 200 , 200 ) , string.Empty + Timer_Script.hashTemp [ Timer_Script.timePositionArray [ 1 ] ] , this.labelsSyle02 ) ;
        UnityEngine.GUI.Label ( new UnityEngine.Rect ( 430 , 355 , 200 , 200 ) , string.Empty + Timer_Script.hashTemp [ Timer_Script.timePositionArray [ 2 ] ] , this.labelsSyle02 ) ;
        UnityEngine.GUI.Label ( new UnityEngine.Rect ( 430 , 400 , 200 , 200 ) , string.Empty + Timer_Script.hashTemp [ Timer_Script.timePositionArray [ 3 ] ] , this.labelsSyle02 ) ;
        UnityEngine.GUI.Label ( new UnityEngine.Rect ( 430 , 445 , 200 , 200 ) , string.Empty + Timer_Script.hashTemp [ Timer_Script.timePositionArray [ 4 ] ] , this.labelsSyle02 ) ;
        UnityEngine.GUI.Label ( new UnityEngine.Rect ( 430 , 490 , 200 , 200 ) , string.Empty + Timer_Script.hashTemp [ Timer_Script.timePositionArray [ 5 ] ] , this.labelsSyle02 ) ;
        UnityEngine.GUI.matrix = svMat;
    }
    /// <summary>
    /// Scans all six ranks for the entry named "User" and saves its 1-based rank as PlayerRank. If
    /// no entry matches, the value left from an earlier race stays.
    /// </summary>
    public virtual void  levelUnlockingManagment (  )
    {
        for ( int i = 0 ; i < 6 ; i ++ )
        {
            if ( "User".Equals ( Timer_Script.hashTemp [ Timer_Script.timePositionArray [ i ] ] ) )
            {
                UnityEngine.PlayerPrefs.SetInt ( "PlayerRank" , i + 1 ) ;
            }
        }
        // LevelNumer picks the rule: level 1 needs rank 1 to 3 to unlock level 2, level 2 needs
        // rank 1 or 2 for level 3, and level 3 needs first place for level 4. For example,
        // finishing third on level 1 stores PlayerRank 3, and 3 < 4 unlocks level 2. The ad is
        // shown whether or not anything unlocks.
        if ( UnityEngine.PlayerPrefs.GetInt ("LevelNumer") == 1 )
        {
            if ( UnityEngine.PlayerPrefs.GetInt ("PlayerRank") < 4 )
            {
                UnityEngine.PlayerPrefs.SetInt ( "UnlockedLevel2" , 1 ) ;
            }
            pauseCotroller.showAdmobe ( ) ;
        }
        if ( UnityEngine.PlayerPrefs.GetInt ("LevelNumer") == 2 )
        {
            if ( UnityEngine.PlayerPrefs.GetInt ("PlayerRank") < 3 )
            {
                UnityEngine.PlayerPrefs.SetInt ( "UnlockedLevel3" , 1 ) ;
            }
            pauseCotroller.showAdmobe ( ) ;
        }
        if ( UnityEngine.PlayerPrefs.GetInt ("LevelNumer") == 3 )
        {
            if ( UnityEngine.PlayerPrefs.GetInt ("PlayerRank") < 2 )
            {
                UnityEngine.PlayerPrefs.SetInt ( "UnlockedLevel4" , 1 ) ;
            }
            pauseCotroller.showAdmobe ( ) ;
        }
    }
    /// <summary>
    /// Only the flags whose banner could have been shown are cleared, so a level that is still
    /// locked keeps its display flag at 1 for the visit where it unlocks.
    /// </summary>
    public virtual void OnDestroy()
    {
        if ( UnityEngine.PlayerPrefs.GetInt ("displayUnlockedLevel2") == 1 && UnityEngine.PlayerPrefs.GetInt ("UnlockedLevel2") == 1 )
        {
            UnityEngine.PlayerPrefs.SetInt ( "displayUnlockedLevel2" , 0 ) ;
        }
        if ( UnityEngine.PlayerPrefs.GetInt ("displayUnlockedLevel3") == 1 && UnityEngine.PlayerPrefs.GetInt ("UnlockedLevel3") == 1 )
        {
            UnityEngine.PlayerPrefs.SetInt ( "displayUnlockedLevel3" , 0 ) ;
        }
        if ( UnityEngine.PlayerPrefs.GetInt ("displayUnlockedLevel4") == 1 && UnityEngine.PlayerPrefs.GetInt ("UnlockedLevel4") == 1 )
        {
            UnityEngine.PlayerPrefs.SetInt ( "displayUnlockedLevel4" , 0 ) ;
        }
    }
}
