/*
 * Spawns obstacles, coins and energy pickups at random lanes on fixed intervals, and trucks
 * starting five seconds later. StartCreate launches the loops, and each loop checks
 * GameManagerScript.IsGameOver before every spawn. StopCreate halts every coroutine the loops are
 * running at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CreaterManagerScript : MonoBehaviour
{
    [SerializeField] float CarCreateTime;
    [SerializeField] float CoinCreateTime;
    [SerializeField] float EnergyCreateTime;
    [SerializeField] float TruckCreateTime;
    [SerializeField] GameObject[] Obstacles;
    [SerializeField] GameObject[] Lines;
    [SerializeField] GameObject Truck;
    [SerializeField] GameObject Coin;
    [SerializeField] GameObject Energy;
    public void StartCreate()
    {
       
        StartCoroutine(ObstaclesCreater());
        StartCoroutine(CoinCreater());
        StartCoroutine(EnergyCreater());
        Invoke("StartTruckCreater", 5);
    }
    public void StopCreate()
    {
        StopAllCoroutines();
    }

    void StartTruckCreater()
    {
        StartCoroutine(TruckCreater());
    }

    public IEnumerator ObstaclesCreater()
    {
        while (!GameManagerScript.IsGameOver)
        {
            // With int arguments Random.Range excludes the upper bound, so Line is 0 to 3 and
            // ObstacleSelect is 0 to 8. Lines therefore needs at least four entries and Obstacles
            // at least nine.
            int Line = Random.Range(0, 4);
            int ObstacleSelect = Random.Range(0, 9);
            Instantiate(Obstacles[ObstacleSelect], Lines[Line].transform.position, transform.rotation);
            // The wait comes after the spawn, so the first obstacle appears as soon as StartCreate
            // runs.
            yield return new WaitForSeconds(CarCreateTime);
        }
    }

    IEnumerator TruckCreater()
    {
        while (!GameManagerScript.IsGameOver)
        {
            int Line = Random.Range(0, 4);
            // Trucks spawn 80 units to the left of the chosen lane marker, at its y and z.
            Instantiate(Truck, new Vector3(Lines[Line].transform.position.x - 80, Lines[Line].transform.position.y, Lines[Line].transform.position.z), transform.rotation);
            yield return new WaitForSeconds(TruckCreateTime);
        }
    }

    IEnumerator CoinCreater()
    {
        while (!GameManagerScript.IsGameOver)
        {
            int Line = Random.Range(0, 4);
            // Coins and energy keep their prefab's own rotation, whereas obstacles and trucks take
            // this manager's rotation.
            Instantiate(Coin, Lines[Line].transform.position, Coin.transform.rotation);
            yield return new WaitForSeconds(CoinCreateTime);
        }
    }

    IEnumerator EnergyCreater()
    {
        while (!GameManagerScript.IsGameOver)
        {
            int Line = Random.Range(0, 4);
            Instantiate(Energy, Lines[Line].transform.position, Energy.transform.rotation);
            yield return new WaitForSeconds(EnergyCreateTime);
        }
    }
    
}
