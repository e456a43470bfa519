using UnityEngine;

// Handles going to a controls submenu on the main menu
public class ControlsButton : Button {
	public GameObject menuObject;
	public GameObject controlsObject;

	/// <summary>
	/// Swaps the main menu for the controls panel; both must be assigned in the scene.
	/// </summary>
	protected override void OnMouseDown() {
		base.OnMouseDown ();
		menuObject.SetActive(false);
		controlsObject.SetActive(true);
	}
}
