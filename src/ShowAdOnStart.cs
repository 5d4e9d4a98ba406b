/*
 * Initializes the ad service unless SaveLoadScript.noads is set, waits until an ad is ready, then
 * shows it once.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

//ADDING ADS TO SCENE BEGINNING 
[System.Serializable]
public class ShowAdOnStart : MonoBehaviour
{
	public ShowAdOnStart()
	{
		enableTestMode = true;
	}

	public string gameId;

	public bool enableTestMode;

	public virtual IEnumerator Start()
	{
		if (Advertisement.isSupported && SaveLoadScript.noads==0) 
			Advertisement.Initialize (gameId, enableTestMode);

		// Checks every half second until the service reports that it is both initialized and
		// ready.
		while (!Advertisement.isInitialized || !Advertisement.IsReady())
		{
			yield return new WaitForSeconds(0.5f);
		}

		if (SaveLoadScript.noads==0)
			Advertisement.Show();
	}

	public virtual void Main()  {}
}
