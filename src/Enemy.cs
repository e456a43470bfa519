/*
 * Base behaviour shared by the enemies. Each frame it caches the player's level, and once health
 * is gone it awards experience and hunger to the controller's Player, passes its name to
 * EnemyManager.DecreaseCount and destroys itself. It also removes itself once it strays more than
 * 50 units horizontally from the player.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
    protected int health, awardedExperience, awardedHunger;
    protected string name;
    public GameObject controllerObject;
    protected GameObject player;
    protected int playerLevel;
    public GameObject cowboyDrowned;
    
    // Start is called before the first frame update
    protected virtual void Start(){
        controllerObject = GameObject.Find("Control");
    }

    // Update is called once per frame
    protected virtual void Update(){
        playerLevel = GameObject.FindWithTag("Player").GetComponent<Player>().playerLevel;
        if(health <= 0){
            controllerObject.GetComponent<Player>().AwardExperience(awardedExperience);
            controllerObject.GetComponent<Player>().AwardHunger(awardedHunger);
            controllerObject.GetComponent<EnemyManager>().DecreaseCount(name);
            Destroy(gameObject);
        }
        Respawn();
    }

    void TakeDamage(){
            // Damage scales with level: at level 1 a hit removes 200, so a 100-health enemy dies
            // on one touch.
            health -= 100 * (playerLevel + 1);
    }

    void OnTriggerEnter2D(Collider2D other){
        if(other.tag == "Player"){
            TakeDamage();
        }
    }
    private void Respawn(){
        Vector3 enemyPos = transform.position;
        
        if(Mathf.Abs(enemyPos.x - GameObject.FindWithTag("Player").GetComponent<PlayerMovement>().transform.position.x) > 50){
            controllerObject.GetComponent<EnemyManager>().DecreaseCount(name);
            Destroy(gameObject);
        }
    }

}
