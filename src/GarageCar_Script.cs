/// <summary>
/// Drives a garage display car with a simple front-wheel engine model. Each Update sets drag from
/// speed, derives engine RPM from the front wheels' mean rpm and the current gear ratio, shifts
/// gears to keep RPM between the limits, and applies torque scaled by the static speedFactor. The
/// static freezeCar, set by other garage scripts, zeroes speedFactor and freezes the body.
/// </summary>
[System.Serializable]
public class GarageCar_Script : UnityEngine.MonoBehaviour
{
    private float EngineRPM;
    public UnityEngine.WheelCollider FrontLeftWheel;
    public UnityEngine.WheelCollider FrontRightWheel;
    public float[] GearRatio;
    public int CurrentGear;
    public float EngineTorque;
    public float MaxEngineRPM;
    public float MinEngineRPM;
    public static float speedFactor;
    public static bool freezeCar;
    public GarageCar_Script ()
    {
        EngineTorque = 600;
        MaxEngineRPM = 3000;
        MinEngineRPM = 1000;
    }
    public virtual void  Start (  )
    {
        assignCenterOfMassToSelectedCar ( ) ;
    }
    public virtual void  Update (  )
    {
        // this is use to do Car Breaks while car are travelling
        this.rigidbody.drag = (this.rigidbody.velocity.magnitude / 250) ;
        this.EngineRPM = (((this.FrontLeftWheel.rpm + this.FrontRightWheel.rpm) / 2) * this.GearRatio [ this.CurrentGear ]) ;
        this.ShiftGears ( ) ;
        // Torque is set before freezeCar is read, so the speedFactor chosen at the end of one
        // frame takes effect on the next. For example, 600 / ratio 2 * 2.5 gives 750 per wheel.
        this.FrontLeftWheel.motorTorque = ((this.EngineTorque / this.GearRatio [ this.CurrentGear ]) * speedFactor) ;
        this.FrontRightWheel.motorTorque = ((this.EngineTorque / this.GearRatio [ this.CurrentGear ]) * speedFactor) ;
        if ( freezeCar == true )
        {
            speedFactor = 0 ;
            this.rigidbody.constraints = UnityEngine.RigidbodyConstraints.FreezeAll ;
        }
        else
        {
            speedFactor = 2.5f ;
            this.rigidbody.constraints = UnityEngine.RigidbodyConstraints.None ;
        }
    }
    public virtual void  ShiftGears (  )
    {
        int AppropriateGear;
        // Searches from index 0 upward for the first gear whose ratio times the left wheel's rpm
        // stays under MaxEngineRPM. If no gear qualifies, the gear stays the same.
        if ( this.EngineRPM >= this.MaxEngineRPM )
        {
            AppropriateGear = this.CurrentGear;
            for ( int i = 0 ; i < this.GearRatio.Length ; i ++ )
            {
                if ( ((this.FrontLeftWheel.rpm * this.GearRatio [ i ]) < this.MaxEngineRPM) ) {
                    AppropriateGear = i;
                    break;
                }
            }
            this.CurrentGear = AppropriateGear;
        }
        // This runs after the first check, using the RPM computed in Update, so both checks can
        // fire in one call. It picks the highest index whose product exceeds MinEngineRPM.
        if ( this.EngineRPM <= this.MinEngineRPM )
        {
            AppropriateGear = this.CurrentGear;
            for ( int j = (this.GearRatio.Length - 1) ; j >= 0 ; j -- )
            {
                if ( ((this.FrontLeftWheel.rpm * this.GearRatio [ j ]) > this.MinEngineRPM) ) {
                    AppropriateGear = j;
                    break;
                }
            }
            this.CurrentGear = AppropriateGear;
        }
    }
    public virtual void  assignCenterOfMassToSelectedCar (  )
    {
        // Car numbers 1 to 6 each get their own centre of mass. Any other value, including 0 when
        // the key is missing, leaves the rigidbody's own centre of mass.
        int carNumberValue = UnityEngine.PlayerPrefs.GetInt ("SelectedPlayerCar");
        if ( carNumberValue == 1 )
        {
            this.rigidbody.centerOfMass = new UnityEngine.Vector3 (0.03f, 0, 0);
        }
        else if ( carNumberValue == 2 )
        {
            this.rigidbody.centerOfMass = new UnityEngine.Vector3 (-0.038f, 0.1f, 0);
        }
        else if ( carNumberValue == 3 )
        {
            this.rigidbody.centerOfMass = new UnityEngine.Vector3 (0.03f, 0.1f, 0);
        }
        else if ( carNumberValue == 4 )
        {
            this.rigidbody.centerOfMass = new UnityEngine.Vector3 (-0.085f, 0.1f, 0);
        }
        else if ( carNumberValue == 5 )
        {
            this.rigidbody.centerOfMass = new UnityEngine.Vector3 (-0.052f, 0.1f, 0);
        }
        else if ( carNumberValue == 6 )
        {
            this.rigidbody.centerOfMass = new UnityEngine.Vector3 (0.03f, 0, 0);
        }
    }
}
