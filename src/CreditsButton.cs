using UnityEngine;

// Handles going to a credits submenu on the main menu
public class CreditsButton : Button {
	public GameObject menuObject;
	public GameObject creditsObject;

	/// <summary>
	/// Swaps the main menu for the credits panel; both must be assigned in the scene.
	/// </summary>
	protected override void OnMouseDown() {
		base.OnMouseDown();
		menuObject.SetActive(false);
		creditsObject.SetActive(true);
	}
}
