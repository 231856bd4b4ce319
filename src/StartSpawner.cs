/*
 * Builds an endless track from tile prefabs along z. Three tiles are laid at start. Whenever the
 * player moves far enough, a new random tile is appended at the far end and the oldest is
 * destroyed, so three tiles stay alive.
 */
using System.Collections.Generic;
using UnityEngine;

public class StartSpawner : MonoBehaviour
{
    public GameObject[] tilePrefabs;

    private Transform playerTransform;
    private int lastPrefabIndex = 0;
    private float spawnz = 525;
    private float tileLength = 542;
    private int amnTilesOnScreen = 3;
    private float safeZone = 542;

    List <GameObject> activeTiles;
    //Start is called before the first frame update
    void Start()
    {
        activeTiles = new List<GameObject>();
        playerTransform = GameObject.FindGameObjectWithTag("Player").transform;

        for (int i = 0; i < amnTilesOnScreen; i++)    
        {
            if (i < 1)
            {
                // The first tile is always prefab 0; the rest are random.
                SpawnTile(0);
            }
            else
            {
                SpawnTile(-1);
            }
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // After Start, spawnz is 525 + 3 × 542 = 2151, so the right-hand side is 525 and a tile
        // spawns once the player's z passes 1067. Each spawn raises both sides by 542.
        if (playerTransform.position.z - safeZone  > (spawnz - amnTilesOnScreen * tileLength))
        {
            SpawnTile(-1);
            DeleteTile();
        }
    }

    void SpawnTile(int prefabIndex = -1)
    {
        GameObject go;
        if (prefabIndex == -1)
        {
            go = Instantiate (tilePrefabs[RandomPrefabIndex()]);
        }
        else
        {
            go = Instantiate(tilePrefabs[prefabIndex]);
        }
        go.transform.SetParent(transform);
        go.transform.position = Vector3.forward * spawnz;
        spawnz += tileLength;
        activeTiles.Add(go);
    }

    void DeleteTile()
    {
        Destroy(activeTiles[0]);
        activeTiles.RemoveAt(0);
    }

    int RandomPrefabIndex()
    {
        if (tilePrefabs.Length <= 1)
        {
            return 0;
        }
        int randomIndex = lastPrefabIndex;
        // Redraws until the index differs from the last random pick, so random picks never choose
        // the same prefab twice in a row.
        while (randomIndex == lastPrefabIndex)
        {
            randomIndex = Random.Range(0, tilePrefabs.Length);
        }

        lastPrefabIndex = randomIndex;
        return randomIndex;
    }
}
