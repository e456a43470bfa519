/*
 * Enemy that sinks at one unit per second while patrolling sideways around its spawn x, and adds a
 * player kill on the controller when its health runs out.
 */
using UnityEngine;

public class CowboyDrowned : Enemy {
    protected Vector3 tetherPosition;
    protected int dir;

    protected override void Start(){
        base.Start();
        tetherPosition = this.gameObject.transform.position;
        health = 100;
        awardedExperience = 25;
        awardedHunger = 25;
        name = "cowboyDrowned";
    }

    protected override void Update(){
        base.Update();
        if(health <= 0){
            // base.Update has already called Destroy, which Unity applies at the end of the frame,
            // so this line still runs in that frame.
            controllerObject.GetComponent<Player>().playerKills++;
        }
        gameObject.transform.Translate(Vector3.down * Time.deltaTime);

        float distanceFromTetherX = gameObject.transform.position.x - tetherPosition.x;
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
