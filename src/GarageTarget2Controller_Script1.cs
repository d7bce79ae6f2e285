/// <summary>
/// Any collision sets the static flag that GarageController_Script polls to finish a car switch.
/// </summary>
[System.Serializable]
public class GarageTarget2Controller_Script1 : UnityEngine.MonoBehaviour
{
    public static bool setTriggerOFF ;
    public virtual void  OnCollisionEnter ( UnityEngine.Collision other  )
    {
        setTriggerOFF = true;
    }
}
