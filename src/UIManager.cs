/*
 * Each frame this reads the Player component on controllerObject and copies its values onto the
 * scene: number text and bar fills for health, hunger and experience, the upgrade banner, and the
 * kill count. On its first Update it also builds four rows of ten upgrade bars under the upgrade
 * menu objects, and on later frames it only swaps their sprites. When the player is dead it nearly
 * stops time and shows the lose menu. Start must run first, because it fetches playerScript and
 * allocates the bar arrays that Update fills.
 */
using UnityEngine;

// Main class for setting the health, hunger, and exp bars all over the game

public class UIManager : MonoBehaviour {
	/// <summary>
	/// Must carry the Player component; Start looks it up once and every later read goes through
	/// playerScript.
	/// </summary>
	public GameObject controllerObject;
	protected Player playerScript;

	public GameObject upgradeBannerObject;

	public GameObject barUnlocked;
	public GameObject barLocked;

	public Sprite barUnlockedSprite;
	public Sprite barLockedSprite;

	/// <summary>
	/// Each array holds the ten bar objects for one stat, index 0 leftmost, created once in
	/// UpdateUpgrades and reused on every later frame.
	/// </summary>
	protected GameObject[] speedUpgradeBars;
	protected GameObject[] healthUpgradeBars;
	protected GameObject[] sizeUpgradeBars;
	protected GameObject[] hungerUpgradeBars;

	public GameObject loseMenuObject;

	public GameObject[] upgradeMenuObjects;
	public GameObject upgradeMenuNumTextObject;

	/// <summary>
	/// Switches UpdateUpgrades from building the bars to recoloring them; it is set once and never
	/// cleared here.
	/// </summary>
	protected bool upgradeMenuLoaded = false;

	// Use this for initialization
	void Start () {
		playerScript = controllerObject.GetComponent<Player>();
		speedUpgradeBars = new GameObject[10];
		healthUpgradeBars = new GameObject[10];
		sizeUpgradeBars = new GameObject[10];
		hungerUpgradeBars = new GameObject[10];
	}
	
	/// <summary>
	/// Runs even while the lose menu is up, since a tiny time scale slows movement but still calls
	/// Update each frame.
	/// </summary>
	void Update () {
		UpdateText ();
		UpdateUpgrades ();
		CheckForPauseLose ();
	}

	// Set all text and stuff based on the player script
	void UpdateText () {
		// Every element is found by its scene name on each call, so renaming one makes Find return
		// null and the line throws; values are rounded for display only, so 37.6 of 100 health
		// shows as 38/100.
		GameObject.Find ("Health NUM Text").GetComponent<TextMesh>().text = Mathf.RoundToInt(playerScript.playerCurHealth).ToString() + "/" + Mathf.RoundToInt(playerScript.playerMaxHealth).ToString();
		GameObject.Find ("Health NUM Text").GetComponent<TextMesh>().renderer.sortingLayerID = 3;
		GameObject.Find ("Health NUM Text").GetComponent<TextMesh>().renderer.sortingOrder = 2;
		Vector3 newHealthBarSize = GameObject.Find ("Health Bar Fill").transform.localScale;
		// Only x scale carries the fill ratio, so 25 of 100 health gives 0.25 while y and z keep
		// their current values.
		newHealthBarSize.x = playerScript.playerCurHealth / playerScript.playerMaxHealth;
		GameObject.Find ("Health Bar Fill").transform.localScale = newHealthBarSize;
		
		GameObject.Find ("Hunger NUM Text").GetComponent<TextMesh>().text = Mathf.RoundToInt(playerScript.playerCurHunger).ToString() + "/" + Mathf.RoundToInt(playerScript.playerMaxHunger).ToString();
		GameObject.Find ("Hunger NUM Text").GetComponent<TextMesh>().renderer.sortingLayerID = 3;
		GameObject.Find ("Hunger NUM Text").GetComponent<TextMesh>().renderer.sortingOrder = 2;
		Vector3 newHungerBarSize = GameObject.Find ("Hunger Bar Fill").transform.localScale;
		newHungerBarSize.x = playerScript.playerCurHunger / playerScript.playerMaxHunger;
		GameObject.Find ("Hunger Bar Fill").transform.localScale = newHungerBarSize;
		
		GameObject.Find ("XP Text").GetComponent<TextMesh>().text = "Level " + playerScript.playerLevel.ToString() + ":";
		GameObject.Find ("XP NUM Text").GetComponent<TextMesh>().text = playerScript.playerExp.ToString() + "/" + playerScript.playerExpNeededtoLevel.ToString();
		GameObject.Find ("XP NUM Text").GetComponent<TextMesh>().renderer.sortingLayerID = 3;
		GameObject.Find ("XP NUM Text").GetComponent<TextMesh>().renderer.sortingOrder = 2;
		Vector3 newXPBarSize = GameObject.Find ("XP Bar Fill").transform.localScale;
		// Divides as floats, so 49 of 50 exp gives a fill of 0.98.
		newXPBarSize.x = (float)playerScript.playerExp / playerScript.playerExpNeededtoLevel;
		GameObject.Find ("XP Bar Fill").transform.localScale = newXPBarSize;
		
		// The count text is refreshed only while the banner is shown, that is with at least one
		// upgrade available.
		if (playerScript.playerUpgradesAvailable >= 1){
			upgradeBannerObject.SetActive(true);
			GameObject.Find ("Upgrade NUM Text").GetComponent<TextMesh>().renderer.sortingLayerID = 3;
			GameObject.Find ("Upgrade NUM Text").GetComponent<TextMesh>().renderer.sortingOrder = 5;
			GameObject.Find ("Upgrade NUM Text").GetComponent<TextMesh>().text = playerScript.playerUpgradesAvailable.ToString();
		}else{
			upgradeBannerObject.SetActive(false);
		}

		GameObject.Find ("Time Text").GetComponent<TextMesh>().text = "TIME";
		GameObject.Find ("Cowboys NUM Text").GetComponent<TextMesh>().text = playerScript.playerKills.ToString();
	}

	// Sets all values for upgrade sliders.
	void UpdateUpgrades() {
		if (!upgradeMenuLoaded) {
			for (int i = 0; i < 10; i++) {
				GameObject generatedObject;
				// i <= level - 1 is the same as i < level, so upgrade level 3 unlocks bars 0 to 2
				// and locks 3 to 9; a level of 0 locks all ten and 10 or more unlocks all.
				if (i <= (playerScript.playerUpgradeSpeed - 1)) {
					generatedObject = Instantiate (barUnlocked) as GameObject;
				} else {
					generatedObject = Instantiate (barLocked) as GameObject;
				}
				// Parenting ties each bar to its menu object's active state; the position set next
				// is world space, so bar 9 sits at x = -1.75 + 0.4 * 9 = 1.85.
				generatedObject.transform.parent = upgradeMenuObjects [0].transform;
				generatedObject.transform.position = new Vector3 (-1.75f + (0.4f * i), 1.4f, 0);
				// Order 7 on layer 3 puts bars above the HUD number text at 2 and below the
				// upgrade count at 9.
				generatedObject.renderer.sortingLayerID = 3;
				generatedObject.renderer.sortingOrder = 7;
				speedUpgradeBars[i] = generatedObject;
			}
			for (int i = 0; i < 10; i++) {
				GameObject generatedObject;
				if (i <= (playerScript.playerUpgradeHealth - 1)) {
					generatedObject = Instantiate (barUnlocked) as GameObject;
				} else {
					generatedObject = Instantiate (barLocked) as GameObject;
				}
				generatedObject.transform.parent = upgradeMenuObjects [1].transform;
				// Rows are 1.6 apart: speed at 1.4, health at -0.2, size at -1.8, hunger at -3.4.
				generatedObject.transform.position = new Vector3 (-1.75f + (0.4f * i), -0.2f, 0);
				generatedObject.renderer.sortingLayerID = 3;
				generatedObject.renderer.sortingOrder = 7;
				healthUpgradeBars[i] = generatedObject;
			}
			for (int i = 0; i < 10; i++) {
				GameObject generatedObject;
				if (i <= (playerScript.playerUpgradeSize - 1)) {
					generatedObject = Instantiate (barUnlocked) as GameObject;
				} else {
					generatedObject = Instantiate (barLocked) as GameObject;
				}
				generatedObject.transform.parent = upgradeMenuObjects [2].transform;
				generatedObject.transform.position = new Vector3 (-1.75f + (0.4f * i), -1.8f, 0);
				generatedObject.renderer.sortingLayerID = 3;
				generatedObject.renderer.sortingOrder = 7;
				sizeUpgradeBars[i] = generatedObject;
			}
			for (int i = 0; i < 10; i++) {
				GameObject generatedObject;
				if (i <= (playerScript.playerUpgradeHunger - 1)) {
					generatedObject = Instantiate (barUnlocked) as GameObject;
				} else {
					generatedObject = Instantiate (barLocked) as GameObject;
				}
				generatedObject.transform.parent = upgradeMenuObjects [3].transform;
				generatedObject.transform.position = new Vector3 (-1.75f + (0.4f * i), -3.4f, 0);
				generatedObject.renderer.sortingLayerID = 3;
				generatedObject.renderer.sortingOrder = 7;
				hungerUpgradeBars[i] = generatedObject;
			}
			upgradeMenuLoaded = true;
		} else {
			// Later frames apply the same unlock rule by changing the sprite on the existing bars,
			// so no objects are created after the first pass.
			upgradeMenuNumTextObject.GetComponent<TextMesh>().renderer.sortingLayerID = 3;
			upgradeMenuNumTextObject.GetComponent<TextMesh>().renderer.sortingOrder = 9;
			upgradeMenuNumTextObject.GetComponent<TextMesh>().text = playerScript.playerUpgradesAvailable.ToString();
			for (int i = 0; i < 10; i++) {
				if (i <= (playerScript.playerUpgradeSpeed - 1)) {
					speedUpgradeBars [i].GetComponent<SpriteRenderer> ().sprite = barUnlockedSprite;
				} else {
					speedUpgradeBars [i].GetComponent<SpriteRenderer> ().sprite = barLockedSprite;
				}

				if (i <= (playerScript.playerUpgradeHealth - 1)) {
					healthUpgradeBars [i].GetComponent<SpriteRenderer> ().sprite = barUnlockedSprite;
				} else {
					healthUpgradeBars [i].GetComponent<SpriteRenderer> ().sprite = barLockedSprite;
				}

				if (i <= (playerScript.playerUpgradeSize - 1)) {
					sizeUpgradeBars [i].GetComponent<SpriteRenderer> ().sprite = barUnlockedSprite;
				} else {
					sizeUpgradeBars [i].GetComponent<SpriteRenderer> ().sprite = barLockedSprite;
				}

				if (i <= (playerScript.playerUpgradeHunger - 1)) {
					hungerUpgradeBars [i].GetComponent<SpriteRenderer> ().sprite = barUnlockedSprite;
				} else {
					hungerUpgradeBars [i].GetComponent<SpriteRenderer> ().sprite = barLockedSprite;
				}
			}
		}
	}

	// If the player is dead, set time scale to a tiny number (not zero though otherwise music wont be paused will throw errors)
	void CheckForPauseLose() {
		// Runs every frame while dead; nothing here sets the time scale back, which StartButton
		// does before loading the game level.
		if (playerScript.playerDead == true) {
			Time.timeScale = 0.000000000000000001f;
			loseMenuObject.SetActive(true);
		}
	}
}
