using UnityEngine;

// Interacts with the UI and shows a menu

public class UpgradeScreenButton : Button {
	public GameObject upgradeScreenObject;

	/// <summary>
	/// Only opens the upgrade screen; closing it is handled by ResumeButton.
	/// </summary>
	protected override void OnMouseDown() {
		base.OnMouseDown ();
		upgradeScreenObject.SetActive(true); // enable the upgrade menu
	}
}
