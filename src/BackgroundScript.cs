/*
 * Builds four parallax layers of six side-by-side tiles around the origin and keeps them moving
 * with the player. Each frame Update reads the player's velocity and shifts every layer by a
 * different fraction of it. It then wraps any tile that has fallen more than half a strip behind
 * or ahead of the player over to the opposite end. Every list stays ordered left to right, so
 * index 0 is the leftmost tile and index pieces-1 the rightmost, and RespawnPieces relies on that
 * order.
 */
using System.Collections;
using UnityEngine;

public class BackgroundScript : MonoBehaviour
{
    public GameObject sand, hills, clouds, sky;
    Vector3 playerVelocity;
    Vector3 playerPosition;
    /// <summary>
    /// One list per layer, holding the instantiated GameObjects; each read casts the element back
    /// from object.
    /// </summary>
    ArrayList sandList = new ArrayList();
    ArrayList hillList = new ArrayList();
    ArrayList cloudsList = new ArrayList();
    ArrayList skyList = new ArrayList();
    /// <summary>
    /// Tile count per layer; with 10.24-unit tiles the strip spans 61.44 units.
    /// </summary>
    int pieces = 6;

    // Start is called before the first frame update
    void Start()
    {
        PlaceBackground();  
    }

    // Update is called once per frame
    void Update(){
        GetPlayerSpeed();
        TranslatePieces();
        RespawnPieces();
    }

    void PlaceBackground() {
        
        for(int i = 0; i < pieces; i ++){
            // Tile i sits at x = i × 10.24 − 30.72, so the six tiles start at −30.72, −20.48, …,
            // 20.48; the sky layer sits higher at y 18.7.
            sandList.Add(Instantiate(sand, new Vector3((i * 10.24f) - ((pieces * 10.24f) / 2), 8.5f, 4), Quaternion.identity));
            hillList.Add(Instantiate(hills, new Vector3((i * 10.24f) - ((pieces * 10.24f) / 2), 8.5f, 4), Quaternion.identity));
            cloudsList.Add(Instantiate(clouds, new Vector3((i * 10.24f) - ((pieces * 10.24f) / 2), 8.5f, 4), Quaternion.identity));
            skyList.Add(Instantiate(sky, new Vector3((i * 10.24f) - ((pieces * 10.24f) / 2), 18.7f, 4), Quaternion.identity));
        } 
    }

    void TranslatePieces(){
        // Only the horizontal velocity is used. It is in units per second but is applied per frame
        // without Time.deltaTime, so a larger divisor makes a layer trail more: at 18 units/s sand
        // moves 0.2 per frame and sky 0.3.
        Vector3 velocity = new Vector3(playerVelocity.x, 0, 0);
        for(int i = 0; i < pieces; i ++){
            GameObject sandPiece = (GameObject)sandList[i];
            sandPiece.transform.Translate(velocity/90);

            GameObject hillPiece = (GameObject)hillList[i];
            hillPiece.transform.Translate(velocity/80);

            GameObject cloudsPiece = (GameObject)cloudsList[i];
            cloudsPiece.transform.Translate(velocity/70);

            GameObject skyPiece = (GameObject)skyList[i];
            skyPiece.transform.Translate(velocity/60);
        }
    }

    void RespawnPieces(){
        playerPosition = GameObject.FindWithTag("Player").GetComponent<PlayerMovement>().transform.position;

        // The thresholds lie half a strip, 30.72 units, either side of the player's x.
        double playerLeft = playerPosition.x - ((pieces * 10.24f) / 2);
        double playerRight = playerPosition.x + ((pieces * 10.24f) / 2);

        // Both ends are captured before any wrap, and at most one tile per layer moves from each
        // end per frame.
        GameObject sandFront = (GameObject)sandList[0];
        GameObject hillFront = (GameObject)hillList[0];
        GameObject cloudFront = (GameObject)cloudsList[0];
        GameObject skyFront = (GameObject)skyList[0];

        GameObject sandBack = (GameObject)sandList[pieces-1];
        GameObject hillBack = (GameObject)hillList[pieces-1];
        GameObject cloudBack = (GameObject)cloudsList[pieces-1];
        GameObject skyBack = (GameObject)skyList[pieces-1];

        Vector3 sandPos = sandFront.transform.position;
        // With the player at x = 10, playerLeft is −20.72, so the tile at −30.72 qualifies and
        // moves to 30.72, right after the tile at 20.48.
        if(sandPos.x < playerLeft){
            sandList.RemoveAt(0);
            // The front tile jumps the strip's width, 6 × 10.24 = 61.44 units, to sit just
            // behind the last one.
            sandFront.transform.Translate(pieces * 10.24f, 0, 0);
            sandList.Add(sandFront);
        }
        Vector3 hillPos = hillFront.transform.position;
        if(hillPos.x < playerLeft){
            hillList.RemoveAt(0);
            hillFront.transform.Translate(pieces * 10.24f, 0, 0);
            hillList.Add(hillFront);
        }
        Vector3 cloudPos = cloudFront.transform.position;
        if(cloudPos.x < playerLeft){
            cloudsList.RemoveAt(0);
            cloudFront.transform.Translate(pieces * 10.24f, 0, 0);
            cloudsList.Add(cloudFront);
        }
        Vector3 skyPos = skyFront.transform.position;
        if(skyPos.x < playerLeft){
            skyList.RemoveAt(0);
            skyFront.transform.Translate(pieces * 10.24f, 0, 0);
            skyList.Add(skyFront);
        }

        // Reversing puts the rightmost tile at index 0, so RemoveAt(0) and Add shift it to the
        // end, and the second Reverse restores left-to-right order with it now first. With the
        // player at x = −10, playerRight is 20.72, so a tile at 30.72 moves to −30.72.
        if(sandBack.transform.position.x > playerRight){
            sandList.Reverse();
            sandList.RemoveAt(0);
            sandBack.transform.Translate(-pieces * 10.24f, 0, 0);
            sandList.Add(sandBack);
            sandList.Reverse();
        }
        if(hillBack.transform.position.x > playerRight){
            hillList.Reverse();
            hillList.RemoveAt(0);
            hillBack.transform.Translate(-pieces * 10.24f, 0, 0);
            hillList.Add(hillBack);
            hillList.Reverse();
        }
        if(cloudBack.transform.position.x > playerRight){
            cloudsList.Reverse();
            cloudsList.RemoveAt(0);
            cloudBack.transform.Translate(-pieces * 10.24f, 0, 0);
            cloudsList.Add(cloudBack);
            cloudsList.Reverse();
        }
        if(skyBack.transform.position.x > playerRight){
            skyList.Reverse();
            skyList.RemoveAt(0);
            skyBack.transform.Translate(-pieces * 10.24f, 0, 0);
            skyList.Add(skyBack);
            skyList.Reverse();
        }
        
    }
    

    void GetPlayerSpeed() {
        playerVelocity = GameObject.FindWithTag("Player").GetComponent<PlayerMovement>().GetVelocity();
    }
}
