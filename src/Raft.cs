/*
 * Raft enemy that fires a bullet from its position every five seconds and, when killed, spawns a
 * drowned cowboy four units below itself.
 */
using UnityEngine;

public class Raft : Enemy
{
    public GameObject bullet;
    private float timer = 5;
    // Start is called before the first frame update
    protected override void Start(){
        base.Start();
        health = 100;
        awardedExperience = 25;
        awardedHunger = 0;
        name = "raft";
    }

    // Update is called once per frame
    protected override void Update(){
        base.Update();
        // base.Update has already called Destroy, which Unity applies at the end of the frame, so
        // this spawn still happens.
        if(health <= 0){
            Vector3 cowboyDrownedPos = new Vector3(transform.position.x, transform.position.y - 4, transform.position.z);
            Instantiate(cowboyDrowned, cowboyDrownedPos, Quaternion.identity);
        }
        FireBullets();
        
        
    }

    void FireBullets(){

        timer -= Time.deltaTime;
        if(timer < 0){
            Instantiate(bullet, transform.position, Quaternion.identity);
            timer = 5.0f;
        }
    }
}
