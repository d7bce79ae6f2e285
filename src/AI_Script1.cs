/// <summary>
/// A rival car script with nothing of its own; Game's race scenes give it to the first enemy car.
/// </summary>
[System.Serializable]
public class AI_Script1 : AI_Script {
}
