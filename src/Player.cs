/*
 * Holds the player's stats and progression: health, hunger, experience and level, upgrade
 * counters, and the speed limits that movement reads. Each frame it drains hunger, converts enough
 * experience into a level and sets the dead flag once health reaches zero. Other scripts add to it
 * through AwardExperience and AwardHunger and spend upgrade points through the Upgrade methods.
 */
using UnityEngine;

public class Player : MonoBehaviour {
    public int playerLevel { get; protected set;}
    public int playerExp { get; protected set;}
    public int playerExpNeededtoLevel { get; protected set;}
    public int playerKills;
    public int playerUpgradeSize, playerUpgradeSpeed, playerUpgradeHealth, playerUpgradeHunger;
    public float playerMaxHealth = 100, playerCurHealth = 100, playerMaxHunger = 100, playerHungerDegrade = 0.05f;
    public float playerCurHunger { get; protected set;}
    public bool playerDead { get; protected set;}
    public int playerUpgradesAvailable = 1000;
    public float playerMaxVeloc = 0.25f, playerMaxAccel = 0.0025f, playerAccelRate = 0.00025f;
    protected float playerTiltMaxVeloc = 1.75f, playerTiltMaxAccel = 0.9f, playerTiltAccelRate = 0.00025f;
    protected float waterLinePosition = 4.5f;
    protected float gravityMaxVeloc = 0.25f, gravityMaxAccel = 0.0025f, gravityAccelRate = 0.00025f;

    
    void Start() {
        playerDead = false;
        playerLevel = 1;
        playerCurHunger = 100;
        playerExp = 0;
        playerExpNeededtoLevel = 100;
    }

    // Update is called once per frame
    protected virtual void Update() {
        ApplyHungerDegrade();
        CheckForLevelUp();
        CheckForDeath();
    }
    /// <summary>
    /// Hunger falls by 0.05 per frame by default, so a full 100 empties in 2000 frames; from then
    /// on health takes that same loss each frame instead.
    /// </summary>
    protected void ApplyHungerDegrade(){
        playerCurHunger -= playerHungerDegrade;
        playerCurHunger = Mathf.Clamp(playerCurHunger, 0, playerMaxHunger);
        
        if(playerCurHunger <= 0.001f){
            playerCurHealth -= playerHungerDegrade;
            playerCurHunger = Mathf.Clamp(playerCurHunger, 0, playerMaxHunger);
        }
    }

    void CheckForLevelUp(){
        if(playerExp >= playerExpNeededtoLevel){
            playerLevel += 1;
            playerUpgradesAvailable++;
            // Leftover experience carries over: at level 1 with 130 exp the player reaches level 2
            // with 30 exp and needs 200 next. At most one level is gained per frame.
            playerExp = playerExp % playerExpNeededtoLevel;
            playerExpNeededtoLevel = 100 * playerLevel; 
        }
    }
    void CheckForDeath(){
        // Health is not clamped, so it can pass below zero; only the flag records death.
        if(playerCurHealth <= 0){
            playerDead = true;
        }
    }
    public void UpgradeSpeed(){
        if(playerUpgradesAvailable >= 1){
            playerUpgradeSpeed++;
            playerUpgradesAvailable--;
        }
        
    }
    public void UpgradeHealth(){
        if(playerUpgradesAvailable >= 1){
            playerUpgradeHealth++;
            playerUpgradesAvailable--;
        }
        
    }
    public void UpgradeSize(){
        if(playerUpgradesAvailable >= 1){
            playerUpgradeSize++;
            playerUpgradesAvailable--;
        }
        
    }
    public void UpgradeHunger(){
        if(playerUpgradesAvailable >= 1){
            playerUpgradeHunger++;
            playerUpgradesAvailable--;
        }
        
    }
    public void AwardExperience(int amount){
        playerExp += amount;
        print(playerExp);
    }
    public void AwardHunger(int amount){
        // No clamp here; ApplyHungerDegrade brings hunger back down to playerMaxHunger on the next
        // frame.
        playerCurHunger += amount;
    }
}
