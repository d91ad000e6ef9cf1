using UnityEngine;

/// <summary>
/// A coin on the road; GamePlayScript only names the type.
/// </summary>
public class CoinScript : MonoBehaviour {
}
