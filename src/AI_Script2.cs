/// <summary>
/// A rival car script with nothing of its own; Game's race scenes give it to the third enemy car.
/// </summary>
[System.Serializable]
public class AI_Script2 : AI_Script {
}
