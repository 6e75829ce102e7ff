/*
 * Spawns a copy of car every spawnTime seconds at a randomly chosen spawn point, using that
 * point's position and rotation.
 */
using UnityEngine;

public class CarSpawn : MonoBehaviour
{
    public GameObject car;
    public Transform[] spawnPoints;
    public float spawnTime = 3f;


    void Start()
    {
        InvokeRepeating("Spawn", spawnTime, spawnTime);
    }
    void Update()
    {

    }
    void Spawn()
    {
        // The integer overload of Random.Range excludes its upper bound, so the index stays below
        // Length.
        int spawnPointIndex = Random.Range(0, spawnPoints.Length);

        Instantiate(car, spawnPoints[spawnPointIndex].position, spawnPoints[spawnPointIndex].rotation);
    }
}
