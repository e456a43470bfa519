using UnityEngine;

// Camera control for the game

public class CameraFollow : MonoBehaviour {
	private Vector3 cameraPosition = new Vector3();

	// Make the game camera follow the player.
	void Update () {
		// Looks the player up by tag every frame, so exactly one object must carry the "Player"
		// tag.
		Vector3 tempPlayerPosition = GameObject.FindGameObjectWithTag("Player").transform.position;
		// Below this height the camera keeps its last y and z, so it stops following downward and
		// only tracks x.
		if (tempPlayerPosition.y > -18.5f){
			cameraPosition.y = tempPlayerPosition.y;
			cameraPosition.z = -10.0f;
		}
		// Runs before the first y update too, in which case z stays 0 from the default vector.
		cameraPosition.x = tempPlayerPosition.x;
		transform.position = cameraPosition;
	}
}
