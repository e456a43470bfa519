using UnityEngine;

// Handles going to the main menu
public class MenuButton : Button {
	protected override void OnMouseDown() {
		base.OnMouseDown ();
		// Scene index 0 must be the main menu in the build settings.
		Application.LoadLevel(0);
	}
}
