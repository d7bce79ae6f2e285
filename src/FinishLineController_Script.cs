/// <summary>
/// Counts laps for the player and five enemy cars as their tagged colliders enter this trigger,
/// keeping the counts in carsController_Script's static fields. When a car crosses with a count of
/// 2, its finish time is copied from Timer_Script.timer. For the player this also ends the race
/// through gameOver, which asks the ad object for an ad, has Timer_Script rank the cars, switches
/// the music and loads the game-over scene.
/// </summary>
[System.Serializable]
public class FinishLineController_Script : UnityEngine.MonoBehaviour
{
    public StartUpSoundController_Script startUpSoundController;
    public UnityEngine.GameObject ourAddController;
    public virtual void  Start (  )
    {
        startUpSoundController = ( StartUpSoundController_Script )UnityEngine.Object.FindObjectOfType ( typeof ( StartUpSoundController_Script ) ) ;
    }
    public virtual void  OnTriggerEnter ( UnityEngine.Collider other  )
    {
        if ( other.CompareTag ( "playerCar" ) )
        {
            // The check comes before the increment, so a car finishes on the crossing after the
            // one that made its count 2, not on that crossing itself.
            if ( carsController_Script.player_lapCount == 2 )
            {
                UnityEngine.Debug.Log ("Is Finish Line Called???") ;
                UnityEngine.Debug.Log ("Lap Value is" + carsController_Script.player_lapCount) ;
                Timer_Script.player_Timer = Timer_Script.timer ;
                gameOver ( ) ;
            }
            else
            {
                carsController_Script.player_lapCount ++ ;
            }
        }
        if ( other.CompareTag ( "enemyCar1" ) )
        {
            if ( carsController_Script.enemy1_lapCount == 2 )
            {
                // Enemy cars only have their time recorded, and only the player's finish ends the
                // race. Because the count stays at 2, each later crossing overwrites this time
                // again.
                Timer_Script.enemy1_Timer = Timer_Script.timer ;
            }
            else
            {
                carsController_Script.enemy1_lapCount ++ ;
            }
        }
        if ( other.CompareTag ( "enemyCar2" ) )
        {
            if ( carsController_Script.enemy2_lapCount == 2 )
            {
                Timer_Script.enemy2_Timer = Timer_Script.timer ;
            }
            else
            {
                carsController_Script.enemy2_lapCount ++ ;
            }
        }
        if ( other.CompareTag ( "enemyCar3" ) )
        {
            if ( carsController_Script.enemy3_lapCount == 2 )
            {
                Timer_Script.enemy3_Timer = Timer_Script.timer ;
            }
            else
            {
                carsController_Script.enemy3_lapCount ++ ;
            }
        }
        if ( other.CompareTag ( "enemyCar4" ) )
        {
            if ( carsController_Script.enemy4_lapCount == 2 )
            {
                Timer_Script.enemy4_Timer = Timer_Script.timer ;
            }
            else
            {
                carsController_Script.enemy4_lapCount ++ ;
            }
        }
        if ( other.CompareTag ( "enemyCar5" ) )
        {
            if ( carsController_Script.enemy5_lapCount == 2 )
            {
                Timer_Script.enemy5_Timer = Timer_Script.timer ;
            }
            else
            {
                carsController_Script.enemy5_lapCount ++ ;
            }
        }
    }
    public virtual void  gameOver (  )
        //this function is used to ad heyzap ads when race is over
    {
        // DontRequireReceiver lets the race end even if nothing on ourAddController handles
        // ShowHeyZap.
        ourAddController.SendMessage ( "ShowHeyZap" , UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
        UnityEngine.Debug.Log ("is HeyZap Called????") ;
        // Both Timer_Script calls run before the scene load, because the game-over screen reads
        // Timer_Script.timePositionArray and hashTemp to show the results.
        Timer_Script.assignTimersToEachCar ( ) ;
        Timer_Script.setPositionsAccordingToTime ( ) ;
        startUpSoundController.SendMessage ("setMenuBGMusic") ;
        UnityEngine.Application.LoadLevel ("gameOverScene") ;
    }
}
