using UnityEngine;

/// <summary>
/// Lives on the controller and keeps koi and rafts up to their maximum around the player; kills
/// and culling free slots through DecreaseCount.
/// </summary>
public class EnemyManager : MonoBehaviour {
    public GameObject koi, raft;
    public int maxKoi = 5, maxRafts = 3;
    protected int koiCount, raftCount;

    // Update is called once per frame
    void Update(){
        float playerX = GameObject.FindWithTag("Player").transform.position.x;
        while(koiCount < maxKoi){
            // Koi swim under the water line, rafts float on it.
            Instantiate(koi, new Vector3(SpawnX(playerX), Random.Range(-15f, 0f), 0), Quaternion.identity);
            koiCount++;
        }
        while(raftCount < maxRafts){
            Instantiate(raft, new Vector3(SpawnX(playerX), 4.5f, 0), Quaternion.identity);
            raftCount++;
        }
    }

    // 20 to 45 units to either side, inside the 50 units at which Enemy.Respawn culls.
    float SpawnX(float playerX){
        float offset = Random.Range(20f, 45f);
        return Random.Range(0, 2) == 0 ? playerX - offset : playerX + offset;
    }

    // Drowned cowboys are dropped by rafts, not spawned here, so other names change nothing.
    public void DecreaseCount(string name){
        if(name == "koi"){
            koiCount--;
        }else if(name == "raft"){
            raftCount--;
        }
    }
}
