/*
 * Shows IH and hides MC while enabled, reversing that and resetting time scale to normal when
 * disabled.
 */
using UnityEngine;

public class inhouse : MonoBehaviour {

	public GameObject IH;


	public GameObject MC;

	private void OnEnable () {
		IH.SetActive(true);
		// Hosted on the handler instance, so disabling this object does not stop the coroutine.
		MoreAppsHandler.instance.StartCoroutine(MoreAppsHandler.instance.updateUI(false));
		MC.SetActive(false);
	}
	private void OnDisable () {
	
		IH.SetActive (false);
		MC.SetActive (true);
		Time.timeScale = 1f;
	}












}
