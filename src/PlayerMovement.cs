/*
 * Moves the player object from keyboard input. W thrusts forward while at or below the water line,
 * D and A spin it, and above the water line a growing gravity speed pulls it back down. Thrust
 * limits come from the Player on controllerObject, while tilt and gravity use this object's own
 * inherited fields. After moving, it records the frame's world velocity for GetVelocity.
 */
using UnityEngine;

public class PlayerMovement : Player
{
    public GameObject controllerObject;
    protected Player playerScript;
    public float playerCurVeloc, playerCurAccel, playerTiltCurVeloc, playerTiltCurAccel, gravityCurVeloc, gravityCurAccel;
    protected Vector3 previous = new Vector3(0, 0, 0);
    protected Vector3 velocity = new Vector3(0, 0, 0);
    // Start is called before the first frame update
    void Start()
    {
        playerScript = controllerObject.GetComponent<Player>();
        playerCurVeloc = 0;
        playerCurAccel = 0;
        playerTiltCurVeloc = 0;
        playerTiltCurAccel = 0;
        gravityCurVeloc = 0;
        gravityCurAccel = 0;
        
    }

    // Update is called once per frame
    protected override void Update()
    {
        
        // Speeds are updated before the transform moves, and velocity is measured after it. The
        // override skips base.Update, so the inherited hunger and level checks do not run here.
        CheckForMovement();
        CheckForRotation();
        UpdatePlayerTransform();
        CalculateVelocity();

        
    }

    void CheckForMovement(){
        // Acceleration grows by playerAccelRate each frame up to playerMaxAccel and is added to
        // speed, which is capped at playerMaxVeloc. With the defaults, speed reaches 0.25 after
        // about 105 frames. Without W, or above the water line, the same ramp slows it to zero and
        // never backwards.
        if(Input.GetKey(KeyCode.W) && gameObject.transform.position.y <= waterLinePosition){
                playerCurAccel += playerScript.playerAccelRate;
                playerCurAccel = Mathf.Clamp(playerCurAccel, 0, playerScript.playerMaxAccel);
                playerCurVeloc += playerCurAccel;
                playerCurVeloc = Mathf.Clamp(playerCurVeloc, 0, playerScript.playerMaxVeloc);
            
        }else{
            playerCurAccel += playerScript.playerAccelRate;
            playerCurAccel = Mathf.Clamp(playerCurAccel, 0, playerScript.playerMaxAccel);
            playerCurVeloc -= playerCurAccel;
            playerCurVeloc = Mathf.Clamp(playerCurVeloc, 0, playerScript.playerMaxVeloc);
        }
        if(Input.GetKeyUp(KeyCode.W)){
            playerCurAccel = 0;
        }
        
    }

    void CheckForRotation(){
        // D builds a positive tilt speed and A a negative one, each capped at 1.75. With neither
        // key pressed the ramping acceleration pushes the speed toward zero, and it can cross zero
        // by one step before the next frame pushes it back.
        if(Input.GetKey(KeyCode.D)){
            playerTiltCurAccel += playerTiltAccelRate;
            playerTiltCurAccel = Mathf.Clamp(playerTiltCurAccel, 0, playerTiltMaxAccel);
            playerTiltCurVeloc += playerTiltCurAccel;
            playerTiltCurVeloc = Mathf.Clamp(playerTiltCurVeloc, 0, playerTiltMaxVeloc);
        }else if(Input.GetKey(KeyCode.A)){
            playerTiltCurAccel += playerTiltAccelRate;
            playerTiltCurAccel = Mathf.Clamp(playerTiltCurAccel, 0, playerTiltMaxAccel);
            playerTiltCurVeloc -= playerTiltCurAccel;
            playerTiltCurVeloc = Mathf.Clamp(playerTiltCurVeloc, -playerTiltMaxVeloc, 0);

        }else{
            playerTiltCurAccel += playerTiltAccelRate;
            playerTiltCurAccel = Mathf.Clamp(playerTiltCurAccel, 0, playerTiltMaxAccel);
            
            if(playerTiltCurVeloc >= 0){
                playerTiltCurVeloc -= playerTiltCurAccel;
            }else{
                playerTiltCurVeloc += playerTiltCurAccel;
            }
            
            playerTiltCurVeloc = Mathf.Clamp(playerTiltCurVeloc, -playerTiltMaxVeloc, playerTiltMaxVeloc);
        }
        if(Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D)){
            playerTiltCurAccel = 0;
        }
    }
    void UpdatePlayerTransform(){
        // Thrust moves along local right, so it follows the current rotation, while gravity moves
        // straight down in world space.
        transform.Translate(Vector3.right * playerCurVeloc);
        if(transform.position.y >= waterLinePosition){
            gravityCurAccel += gravityAccelRate;
            gravityCurAccel = Mathf.Clamp(gravityCurAccel, 0, gravityMaxAccel);
            gravityCurVeloc += gravityCurAccel;
            gravityCurVeloc = Mathf.Clamp(gravityCurVeloc, 0, gravityMaxVeloc);
            transform.Translate(Vector3.down * gravityCurVeloc, Space.World);
        }else{
            gravityCurAccel += gravityAccelRate;
            gravityCurAccel = Mathf.Clamp(gravityCurAccel, 0, gravityMaxAccel);
            gravityCurVeloc -= gravityCurAccel;
            gravityCurVeloc = Mathf.Clamp(gravityCurVeloc, 0, gravityMaxVeloc);
            transform.Translate(Vector3.down * gravityCurVeloc, Space.World);
        }

        // A positive tilt speed from D gives a negative z rotation, turning the object clockwise
        // by that many degrees per frame.
        transform.Rotate(new Vector3(0, 0,-playerTiltCurVeloc));
    }
    void CalculateVelocity(){
        // Displacement divided by deltaTime gives units per second; previous starts at the origin,
        // so the first frame measures from (0,0,0).
        velocity = (transform.position - previous) / Time.deltaTime;
        previous = transform.position;
    }
    public Vector3 GetVelocity(){
        return velocity;
    }
}
