using UnityEngine;

// Handles going back from a submenu, like Credits, Controls

public class BackButton : Button {
	public GameObject menuObject;
	public GameObject currectmenuObeject;

	/// <summary>
	/// Shows the parent menu before hiding the current one, so one menu stays visible.
	/// </summary>
	protected override void OnMouseDown() {
		base.OnMouseDown ();
		menuObject.SetActive(true);
		currectmenuObeject.SetActive(false);
	}
}
