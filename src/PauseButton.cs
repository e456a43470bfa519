using UnityEngine;

// Handles going to the pause menu
public class PauseButton : Button {
	public GameObject pauseObject;

	/// <summary>
	/// Toggles, so the same button both opens and closes the pause screen.
	/// </summary>
	protected override void OnMouseDown() {
		base.OnMouseDown ();
		pauseObject.SetActive(!(pauseObject.activeSelf));
	}
}
