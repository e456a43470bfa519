using UnityEngine;

// Simple component to spin the bomb particle effect
public class SpiralSpin : MonoBehaviour {
	public float spinSpeed = 1f;

	/// <summary>
	/// Rotates by spinSpeed degrees per frame, not per second, so speed depends on frame rate.
	/// </summary>
	void Update () {
		transform.Rotate(new Vector3(0f,0f,spinSpeed));
	}
}
