using UnityEngine;

/// <summary>
/// A sprite sheet animation; GamePlayScript only names the type.
/// </summary>
public class SpritesheetAnimation : MonoBehaviour {
}
