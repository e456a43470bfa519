using UnityEngine;

// Interacts with the UI and upgrades the player

public class UpgradeHungerButton : Button {
	public GameObject controllerObject;
	protected Player playerScript;

	/// <summary>
	/// Skips the base click sound and calls the upgrade directly; playerScript is never used.
	/// </summary>
	protected override void OnMouseDown() {
		controllerObject.GetComponent<Player>().UpgradeHunger(); // call the function
	}
}
