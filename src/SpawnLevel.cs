/*
 * Spawns a batch of aliens around this point from the shared pool's prefabs when it is enabled far
 * enough along the run. Batch size and alien range grow with difficulty.
 */
using System.Collections;
using UnityEngine;

public class SpawnLevel : MonoBehaviour
{
    private Transform thisT;
    /// <summary>
    /// Set when an index-6 alien has already spawned in the current batch, and cleared when the
    /// batch ends.
    /// </summary>
    private bool alien6;

    private void Awake()
    {
        thisT = transform;
    }

    private void OnEnable()
    {
        // No aliens spawn while the player is within the first 60 units, the starting section.
        if (PlayerMovement.pj0.thisT.position.x > 60)
        {
            StartCoroutine(AlienCount());
        }
    }

    private IEnumerator AlienCount()
    {
        int numDif;
        // Difficulty is capped at 9 for both the batch size and the index range.
        if (GeneralVars.nDificultad > 9)
        {
            numDif = 9;
        }
        else
        {
            numDif = GeneralVars.nDificultad;
        }
        // The int range excludes the maximum. Example: difficulty 2 gives 1 to 5 aliens, and
        // difficulty 0 gives 1 to 3.
        int cant = Random.Range(1, 4 + numDif);
        for (int i = 0; i < cant; i++)
        {
            if (UiPool.pool)
            {
                // The fifth alien, which exists only when the batch has five or more, comes from
                // indices 10 to 12.
                if (i == 4)
                {
                    // Integer offsets from -8 to 7 on x and z.
                    Vector3 randomPos = new Vector3(Random.Range(-8, 8), 0, Random.Range(-8, 8));
                    int r = Random.Range(10, 13);
                    Instantiate(UiPool.pool.alien[r], thisT.position + randomPos, Quaternion.identity);
                }
                else
                {
                    Vector3 randomPos = new Vector3(Random.Range(-8, 8), 0, Random.Range(-8, 8));
                    // Indices run from 0 to numDif-1. When numDif is 0, Random.Range returns 0.
                    int r = Random.Range(0, numDif);
                    // Only one index-6 alien per batch; later draws of 6 are redrawn until they
                    // differ.
                    if (r == 6)
                    {
                        if (!alien6)
                        {
                            alien6 = true;
                        }
                        else
                        {
                            do
                            {
                                r = Random.Range(0, numDif);
                            } while (r == 6);
                        }
                    }
                    Instantiate(UiPool.pool.alien[r], thisT.position + randomPos, Quaternion.identity);
                }
            }
            // The 0.01 s pause spreads spawns over frames. It still runs when the pool is missing,
            // so that iteration spawns nothing.
            yield return new WaitForSeconds(0.01f);
        }
        alien6 = false;
    }
}
