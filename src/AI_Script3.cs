/// <summary>
/// A rival car script with nothing of its own; Game's race scenes give it to the fourth and fifth
/// enemy cars.
/// </summary>
[System.Serializable]
public class AI_Script3 : AI_Script {
}
