/*
 * Each frame, recomputes the controller Player's movement limits, maximum health and hunger drain,
 * and this object's scale, from its upgrade counters.
 */
using UnityEngine;

public class PlayerUpgrades : Player
{
    public GameObject controllerObject;
    protected Player playerScript;
    // Start is called before the first frame update
    void Start()
    {
        playerScript = controllerObject.GetComponent<Player>();
    }

    // Update is called once per frame
    protected override void Update()
    {
        ApplyUpgrades();
    }

    void ApplyUpgrades(){
        if(playerScript.playerUpgradeSpeed >= 1) {
            // Each speed level adds to the defaults: two levels give a maximum acceleration of
            // 0.0035, a maximum speed of 0.35 and a rate of 0.00035.
            playerScript.playerMaxAccel = .0025f + (playerScript.playerUpgradeSpeed * .0005f);
            playerScript.playerMaxVeloc = .25f + (playerScript.playerUpgradeSpeed * .05f);
            playerScript.playerAccelRate = .00025f + (playerScript.playerUpgradeSpeed * .00005f);

        }
        
        if(playerScript.playerUpgradeHealth >= 1 && playerScript.playerMaxHealth != (playerScript.playerUpgradeHealth + 1) * 100){
            playerScript.playerMaxHealth = (playerScript.playerUpgradeHealth + 1) * 100;
            // Refills health only when an upgrade raises the maximum, so later damage sticks.
            playerScript.playerCurHealth = playerScript.playerMaxHealth;
        }
        if(playerScript.playerUpgradeSize >= 1){
            // The scale is (n + 1) / 1.5, so one upgrade gives 1.33 and two give 2.
            gameObject.transform.localScale = new Vector3((playerScript.playerUpgradeSize + 1) * 1 /1.5f, (playerScript.playerUpgradeSize + 1) * 1 /1.5f, 1);
        }
        if(playerScript.playerUpgradeHunger >= 1){
            // The drain counts from n + 1, so a single upgrade already cuts it to 0.045 per frame.
            playerScript.playerHungerDegrade = .05f - ((playerScript.playerUpgradeHunger + 1) * .0025f);
        }
    }
}
