[System.Serializable]
public class CheckPointController_Script : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The checkpoint number is read from this object's own name, so every checkpoint must be named
    /// as a plain integer or Convert.ToInt32 throws. Each tag writes only its own static slot in
    /// carsController_Script, and the latest checkpoint entered simply overwrites it.
    /// </summary>
    public virtual void  OnTriggerEnter ( UnityEngine.Collider other  )
    {
        if ( other.CompareTag ( "playerCar" ) )
            //use to assign current check point value to main player car script
        {
            carsController_Script.player_checkPoint = System.Convert.ToInt32 ( transform.name ) ;
        }
        if ( other.CompareTag ( "enemyCar1" ) )
            // this will be use to assign current check point value to enemy car
        {
            carsController_Script.enemy1_checkPoint = System.Convert.ToInt32 ( transform.name ) ;
        }
        if ( other.CompareTag ( "enemyCar2" ) )
            //this will be user to assign current check point value to enemy car
        {
            carsController_Script.enemy2_checkPoint = System.Convert.ToInt32 ( transform.name ) ;
        }
        if ( other.CompareTag ( "enemyCar3" ) )
            //this will be use to assign current check to enemy car
        {
            carsController_Script.enemy3_checkPoint = System.Convert.ToInt32 ( transform.name ) ;
        }
        if ( other.CompareTag ( "enemyCar4" ) )
            //this will be use to assign current check point to enemy car
        {
            carsController_Script.enemy4_checkPoint = System.Convert.ToInt32 ( transform.name ) ;
        }
        if ( other.CompareTag ( "enemyCar5" ) )
            //this will be use to assign current check point to an enemy car
        {
            carsController_Script.enemy5_checkPoint = System.Convert.ToInt32 ( transform.name ) ;
        }
    }
}
