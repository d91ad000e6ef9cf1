// Stand-in for the in-house cross-promotion service: it fetches and shows nothing, it only logs.
using System.Collections;
using UnityEngine;

public class MoreAppsHandler : MonoBehaviour {
	public static MoreAppsHandler instance;

	public MoreAppsHandler() {
		instance = this;
	}

	public IEnumerator updateUI(bool refresh) {
		Debug.Log("MoreAppsHandler: updateUI(" + refresh + ")");
		yield break;
	}
}
