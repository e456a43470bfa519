/*
 * Lays out four ocean layers of six tiles each, for the surface front, the surface back, the water
 * body and the floor, and scrolls them horizontally with the player. Each frame Update reads the
 * player's velocity and moves each layer by its own fraction of it. It then wraps a tile from
 * either end of a layer to the other end once that tile is more than half a strip from the player.
 * Each list is kept in left-to-right order, so index 0 holds the leftmost tile and index pieces-1
 * the rightmost.
 */
using System.Collections;
using UnityEngine;

public class OceanScript : MonoBehaviour
{
    public GameObject frontOcean, backOcean, ocean, oceanFloor;
    Vector3 playerVelocity;
    Vector3 playerPosition;
    ArrayList frontOceanList = new ArrayList();
    ArrayList backOceanList = new ArrayList();
    ArrayList oceanList = new ArrayList();
    ArrayList oceanFloorList = new ArrayList();
    /// <summary>
    /// Tiles per layer; at 10.24 units each, a strip is 61.44 units wide.
    /// </summary>
    int pieces = 6;
    // Start is called before the first frame update

    void Start(){
        PlaceNewOcean();
    }

    // Update is called once per frame
    void Update()
    {
        GetPlayerSpeed();
        TranslatePiecesPlayer();
        RespawnPieces();
    }

    void TranslatePiecesPlayer(){
        // Horizontal speed only, in units per second, applied per frame. A smaller divisor moves a
        // layer further: at 22 units/s the back surface moves 0.11, the front 0.1, and the body
        // and floor 0.088 per frame.
        Vector3 velocity = new Vector3(playerVelocity.x, 0, 0);
        // The front list's count bounds all four lists, which are built and wrapped together and
        // so keep the same length.
        for(int i = 0; i < frontOceanList.Count; i++){
            GameObject frontPiece = (GameObject)frontOceanList[i];
            frontPiece.transform.Translate(velocity/220);

            GameObject backPiece = (GameObject)backOceanList[i];
            backPiece.transform.Translate(velocity/200);

            GameObject oceanPiece = (GameObject)oceanList[i];
            oceanPiece.transform.Translate(velocity/250);

            GameObject oceanFloorPiece = (GameObject)oceanFloorList[i];
            oceanFloorPiece.transform.Translate(velocity/250);
        }
    }
    void PlaceNewOcean() {
        for(int i = 0; i < pieces; i ++){
            // Tile i starts at x = i × 10.24 − 30.72. The body and floor are stacked one and two
            // tile heights below the surface, and the back surface sits slightly higher and
            // further back in z.
            frontOceanList.Add(Instantiate(frontOcean, new Vector3(i * 10.24f - (pieces * 10.24f / 2),0, 1), Quaternion.identity));
            backOceanList.Add(Instantiate(backOcean, new Vector3(i * 10.24f - (pieces * 10.24f / 2),0.6f, 2), Quaternion.identity));
            oceanList.Add(Instantiate(ocean, new Vector3(i * 10.24f - (pieces * 10.24f / 2),-10.24f, 1), Quaternion.identity));
            oceanFloorList.Add(Instantiate(oceanFloor, new Vector3(i * 10.24f - (pieces * 10.24f / 2),-10.24f * 2 , 1.1f), Quaternion.identity));
        }
    }
    void RespawnPieces(){
        playerPosition = GameObject.FindWithTag("Player").GetComponent<PlayerMovement>().transform.position;

        // Half a strip, 30.72 units, either side of the player's x marks when a tile is wrapped.
        double playerLeft = playerPosition.x - ((pieces * 10.24f) / 2);
        double playerRight = playerPosition.x + ((pieces * 10.24f) / 2);

        GameObject frontFront = (GameObject)frontOceanList[0];
        GameObject backFront = (GameObject)backOceanList[0];
        GameObject oceanFront = (GameObject)oceanList[0];
        GameObject floorFront = (GameObject)oceanFloorList[0];

        // All eight end tiles are read before any wrap happens, and each end of a layer moves at
        // most one tile per frame.
        GameObject frontBack = (GameObject)frontOceanList[pieces-1];
        GameObject backBack = (GameObject)backOceanList[pieces-1];
        GameObject oceanBack = (GameObject)oceanList[pieces-1];
        GameObject floorBack = (GameObject)oceanFloorList[pieces-1];

        Vector3 frontPos = frontFront.transform.position;
        // With the player at x = 10, playerLeft is −20.72, so the tile at −30.72 moves to 30.72
        // and becomes the last element.
        if(frontPos.x < playerLeft){
            frontOceanList.RemoveAt(0);
            // Moves the front tile the strip's width, 6 × 10.24 = 61.44 units, to follow the last tile.
            frontFront.transform.Translate(pieces * 10.24f, 0, 0);
            frontOceanList.Add(frontFront);
        }
        Vector3 backPos = backFront.transform.position;
        if(backPos.x < playerLeft){
            backOceanList.RemoveAt(0);
            backFront.transform.Translate(pieces * 10.24f, 0, 0);
            backOceanList.Add(backFront);
        }
        Vector3 oceanPos = oceanFront.transform.position;
        if(oceanPos.x < playerLeft){
            oceanList.RemoveAt(0);
            oceanFront.transform.Translate(pieces * 10.24f, 0, 0);
            oceanList.Add(oceanFront);
        }
        Vector3 floorPos = floorFront.transform.position;
        if(floorPos.x < playerLeft){
            oceanFloorList.RemoveAt(0);
            floorFront.transform.Translate(pieces * 10.24f, 0, 0);
            oceanFloorList.Add(floorFront);
        }

        // The two Reverse calls let RemoveAt(0) and Add take the rightmost tile off the end and
        // put it back at the front. With the player at x = −10, playerRight is 20.72, so a tile at
        // 30.72 moves to −30.72 and becomes element 0.
        if(frontBack.transform.position.x > playerRight){
            frontOceanList.Reverse();
            frontOceanList.RemoveAt(0);
            frontBack.transform.Translate(-pieces * 10.24f, 0, 0);
            frontOceanList.Add(frontBack);
            frontOceanList.Reverse();
        }
        if(backBack.transform.position.x > playerRight){
            backOceanList.Reverse();
            backOceanList.RemoveAt(0);
            backBack.transform.Translate(-pieces * 10.24f, 0, 0);
            backOceanList.Add(backBack);
            backOceanList.Reverse();
        }
        if(oceanBack.transform.position.x > playerRight){
            oceanList.Reverse();
            oceanList.RemoveAt(0);
            oceanBack.transform.Translate(-pieces * 10.24f, 0, 0);
            oceanList.Add(oceanBack);
            oceanList.Reverse();
        }
        if(floorBack.transform.position.x > playerRight){
            oceanFloorList.Reverse();
            oceanFloorList.RemoveAt(0);
            floorBack.transform.Translate(-pieces * 10.24f, 0, 0);
            oceanFloorList.Add(floorBack);
            oceanFloorList.Reverse();
        }
    }

    void GetPlayerSpeed() {
        playerVelocity = GameObject.FindWithTag("Player").GetComponent<PlayerMovement>().GetVelocity();
    }
}
