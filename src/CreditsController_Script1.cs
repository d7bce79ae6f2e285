/// <summary>
/// Draws the credits screen's only control, a Back button that loads the main menu scene. OnGUI
/// lays it out in a fixed 1024 by 768 space and scales that space to the real screen through
/// GUI.matrix, then restores the previous matrix.
/// </summary>
[System.Serializable]
public class CreditsController_Script1 : UnityEngine.MonoBehaviour
{
    float originalWidth;
    float originalHeight;
    UnityEngine.Vector3 scale;
    public UnityEngine.GUISkin skin;
    public CreditsController_Script1()
    {
        originalWidth = 1024f;
        originalHeight = 768f;
    }
    public virtual void  Start (  )
    {
    }
    public virtual void  Update (  )
    {
    }
    public virtual void  OnGUI (  )
    {
        scale.x = (UnityEngine.Screen.width/originalWidth);
        scale.y = (UnityEngine.Screen.height/originalHeight);
        scale.z = 1;
        UnityEngine.Matrix4x4 svMat = UnityEngine.GUI.matrix;
        UnityEngine.GUI.skin = skin;
        UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, scale);
        UnityEngine.GUI.skin.label.fontSize = 30;
        // The button is placed in design units: with originalHeight at 768 its top is at 648, and
        // the matrix maps that to the real screen.
        if ( UnityEngine.GUI.Button( new UnityEngine.Rect ( 100 , (originalHeight - 120) , 100 , 100 ) , "Back" ) )
        {
            UnityEngine.Application.LoadLevel ("mainMenuScene") ;
        }
        UnityEngine.GUI.matrix = svMat;
    }
}
