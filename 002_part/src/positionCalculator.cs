/*
 * Ranks the cars by distance covered and writes the player's place into a UI text, once per
 * second. Start sizes both working arrays from enemyPosition and starts a coroutine. That
 * coroutine waits a second and calls calculatePosition, which starts the coroutine again, so the
 * ranking repeats.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class positionCalculator : MonoBehaviour {

    public EnemyCar[] enemyPosition;
     [HideInInspector]
    public float[] positions;
    public EnemyCar[] sortedPositions;
    public Text playerPosition;
    void Start () {
        positions = new float[enemyPosition.Length];
        sortedPositions = new EnemyCar[enemyPosition.Length];
        
        StartCoroutine(positionCaluator());
       

    }
	
	// Update is called once per frame
	void Update () {
	
	}


    IEnumerator positionCaluator()
    {
        // The one-second wait sets the refresh rate, and the cycle goes on only because
        // calculatePosition restarts this coroutine.
        yield return new WaitForSeconds(1);
        calculatePosition();
    }


    public void calculatePosition()
    {

                for (int i = 0; i < sortedPositions.Length; i++)
                {
                    positions[i] = enemyPosition[i].getDistanceCovered();
                }

                // Sorting then reversing gives descending distance, so index 0 is the leader: 50,
                // 80, 30 becomes 80, 50, 30.
                Array.Sort<float>(positions);
                Array.Reverse(positions);
               

                for (int i = 0; i < positions.Length; i++)
                {
                    for (int j = 0; j < enemyPosition.Length; j++)
                    {
                        // Maps each ranked distance back to its car by exact equality against a
                        // fresh getDistanceCovered reading.
                        if (positions[i] == enemyPosition[j].getDistanceCovered())
                        {
                            Debug.Log("in loop if");
                            sortedPositions[i] = enemyPosition[j];
                        }

                    }
                }


                for (int i = 0; i < sortedPositions.Length; i++)
                {

                    if (sortedPositions[i].tag == "playerCar")
                    {

                        Debug.Log("Player Position = " + (i + 1));

                        // Rank is 1-based, so the car at index 0 shows as 1.
                        playerPosition.text = (i + 1).ToString();
                    }
                }

        StartCoroutine(positionCaluator());
                
    }

}
