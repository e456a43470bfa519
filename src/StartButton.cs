using UnityEngine;

//Loads the main game (Level index 1)
public class StartButton : Button {
	/// <summary>
	/// Scene index 1 must be the game scene in the build settings.
	/// </summary>
	protected override void OnMouseDown() {
		base.OnMouseDown ();
		// A loss leaves time nearly stopped, and the time scale outlives level loads.
		Time.timeScale = 1;
		Application.LoadLevel (1);
	}
}
