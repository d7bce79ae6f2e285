/// <summary>
/// On any collision, freezes the garage cars and enables the Next and Previous buttons.
/// </summary>
[System.Serializable]
public class GarageTarget1Controller_Script : UnityEngine.MonoBehaviour
{
    public virtual void  OnCollisionEnter ( UnityEngine.Collision other  )
    {
        GarageCar_Script.freezeCar = true;
        GarageController_Script.isNotDisableFunction = true;
    }
}
