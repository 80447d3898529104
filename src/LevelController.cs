using UnityEngine;

/// <summary>
/// Sits on the "Player" object and keeps the level's progress; CheckpointZone adds to it.
/// </summary>
public class LevelController : MonoBehaviour {
	[HideInInspector]
	public int checkpointCount;
}
