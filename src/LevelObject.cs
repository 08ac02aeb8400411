using UnityEngine;

/// <summary>
/// The level panel's script.
/// </summary>
public class LevelObject : MonoBehaviour {
}
