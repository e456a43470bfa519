/*
 * Koi enemy that patrols left and right within five units of its spawn x and, on death, hands out
 * its rewards and destroys itself.
 */
using UnityEngine;

public class KoiBehavior : Enemy
{
    protected Vector3 tetherPosition;
    protected int dir;
    // Start is called before the first frame update
    protected override void Start(){
        base.Start();
        tetherPosition = this.gameObject.transform.position;
        health = 100;
        awardedExperience = 10;
        awardedHunger = 15;
        name = "koi";
    }

    /// <summary>
    /// This override does not call base.Update, so the level lookup and death handling are repeated
    /// here and Enemy's distance-based removal does not run for this enemy.
    /// </summary>
    protected override void Update(){
        playerLevel = GameObject.FindWithTag("Player").GetComponent<Player>().playerLevel;
        if(health <= 0){
            controllerObject.GetComponent<Player>().AwardExperience(awardedExperience);
            controllerObject.GetComponent<Player>().AwardHunger(awardedHunger);
            controllerObject.GetComponent<EnemyManager>().DecreaseCount(name);
            Vector3 cowboyDrownedPos = new Vector3(transform.position.x, transform.position.y - 4    , transform.position.z);
            if(name == "raft"){
                Instantiate(cowboyDrowned, cowboyDrownedPos, Quaternion.identity);
            }
            Destroy(gameObject);
        }
        float distanceFromTetherX = gameObject.transform.position.x - tetherPosition.x;
            // dir starts at 0, so the fish moves right 0.025 per frame until it is 5 units past
            // its tether, then left until 5 units short; a 10-unit sweep takes 400 frames.
            if(distanceFromTetherX <= -5){
                dir = 0;
            }else if(distanceFromTetherX >= 5){
                dir = 1;
            }

            if(dir == 0){
                gameObject.transform.Translate(Vector3.right * .025f);
            }else if(dir == 1){
                gameObject.transform.Translate(Vector3.left * .025f);
            }
    }

}
