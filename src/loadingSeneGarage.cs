/*
 * Starts asynchronous loading of build scene index 3 on start and logs once it finishes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loadingSeneGarage : MonoBehaviour 
{
private string loadingLevel;
       
	// Use this for initialization
	virtual public IEnumerator Start()
	{
        AsyncOperation async = Application.LoadLevelAsync(3);
        
		yield return async;
		Debug.Log("Loading Scene Called");
	}
}
