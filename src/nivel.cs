using UnityEngine;
/// <summary>
/// Holds the run's state: once GameOver is set, the spinner refuses jumps.
/// </summary>
public class nivel : MonoBehaviour {
	public bool GameOver;
}
