/*
 * Maps the stored level number to a gameplay scene and loads that scene asynchronously.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingScript : MonoBehaviour
{
	private string loadLevel ;
	
	// Use this for initialization
	public virtual IEnumerator  Start () {
		
		int levelNumber = PlayerPrefs.GetInt("LevelNumer");
		
		if(levelNumber == 1)
		{
			loadLevel = "gamePlayScene 1" ;
		}
		else if(levelNumber == 2)
		{
			loadLevel = "gamePlayScene 2";
		}
		else if(levelNumber == 3)
		{
			loadLevel = "gamePlayScene 3";
		}
		else if(levelNumber == 4)
		{
			loadLevel = "gamePlayScene 4";
		}
		
		// For a LevelNumer outside 1 to 4, loadLevel stays null; the yield waits until the load
		// finishes.
		AsyncOperation async = Application.LoadLevelAsync(loadLevel);
		yield return async;
	}
	
}
