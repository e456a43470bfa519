using UnityEngine;

// Handles resuming the game from a paused "menu"
public class ResumeButton : Button {
	public GameObject upgradeScreenObject;
	public GameObject pauseScreenObject;
	
	/// <summary>
	/// Closes both screens at once, so resuming works from either the upgrade screen or the pause
	/// screen.
	/// </summary>
	protected override void OnMouseDown() {
		base.OnMouseDown ();
		upgradeScreenObject.SetActive (false);
		pauseScreenObject.SetActive (false);
	}
}
