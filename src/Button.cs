using UnityEngine;

// Button for indicating different methods may be used

public class Button : MonoBehaviour {
	/// <summary>
	/// Every button plays the click first; overrides call this base method to keep the sound.
	/// </summary>
	protected virtual void OnMouseDown() {
		AudioManager am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
		am.PlayFX ("click");
	}
}
