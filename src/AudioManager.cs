/*
 * Plays sound effects by name through one shared AudioSource, picking a random clip when the name
 * maps to an array and a fixed clip otherwise.
 */
using UnityEngine;

// Handles all SFX and BGM

public class AudioManager : MonoBehaviour {
	public AudioClip [] biteFX;
	public AudioClip [] hitFX;
	public AudioClip [] gunFX;
	public AudioClip [] screamFX;
	public AudioClip boatBoomFX;
	public AudioClip boomFX;
	public AudioClip cowboyFX;
	public AudioClip clickFX;

	public AudioClip themeBGM;
	public AudioClip seaABM;

	public AudioSource FXSource;

	public void PlayFX(string name) {
		switch(name) {
			case "bite":
				// Random.Range with int arguments excludes the upper bound, so with three bite
				// clips the index is 0, 1 or 2.
				FXSource.PlayOneShot(biteFX[(Random.Range(0, biteFX.Length))]);
				break;
			case "hit":
				FXSource.PlayOneShot(hitFX[(Random.Range(0, hitFX.Length))]);
				break;
			case "gun":
				FXSource.PlayOneShot(gunFX[(Random.Range(0, gunFX.Length))]);
				break;
			case "scream":
				FXSource.PlayOneShot(screamFX[(Random.Range(0, screamFX.Length))]);
				break;
			case "boatBoom":
				FXSource.PlayOneShot(boatBoomFX);
				break;
			case "boom":
				FXSource.PlayOneShot(boomFX);
				break;
			case "cowboy":
				FXSource.PlayOneShot(cowboyFX);
				break;
			case "click":
				FXSource.PlayOneShot(clickFX);
				break;
			// A name with no matching case plays nothing.
			default:
				break;
		}
	}
}
