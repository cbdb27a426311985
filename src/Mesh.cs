/*
 * Throws obstacle and star prefabs from the point (0, 0, 15), each with a velocity taken from one
 * row of the throws table. MeshInstant and StarsInstance loop on timers set by meshAppear and
 * starsAppear. They share the last obstacle rows so that stars avoid those directions. Lap
 * shortens meshAppear through TimingProcessing, and StarsAward fires one star along every row.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mesh : MonoBehaviour
{
    public float meshAppear = 2.0f;
    public float starsAppear = 3.0f;
    public float decrement = 0.1f;
    public int circlesAmount = 10;

    public GameObject meshGameObject;
    public GameObject star;
    Rigidbody rb;
    /// <summary>
    /// Fifteen rows of x, y pairs; Cube doubles a pair before using it as velocity, while Star uses
    /// it as is.
    /// </summary>
    private static double[,] throws = new double[,] {{ -0.727, 1.212 },{ -1.000, 1.000 }, { -1.212, 0.727 }, { -1.414, 0.000 }, 
                                                { -1.212, -0.727 },{ -1.000, -1.000 }, { -0.727, -1.212 }, { 0.000, -1.414 }, 
                                                { 0.727, -1.212 },{ 1.000, -1.000 }, { 1.212, -0.727 }, { 1.414, 0.000 }, 
                                                { 1.212, 0.727 },{ 1.000, 1.000 }, { 0.727, 1.212 }
        };
    int randomMesh1;
    int randomMesh2;

    /// <summary>
    /// Incremented before each spawn, so the first timed star carries number 2; Rotate_arround
    /// compares these numbers to detect a streak.
    /// </summary>
    int starNumber = 1;

    int randomStar;
    bool stars;
    bool mesh;
    // Start is called before the first frame update
    void Start()
    {
        stars = true;
    }

    public IEnumerator MeshInstant()
    {

        while (true)
        {
            yield return new WaitForSeconds(meshAppear);
            GameObject thrown = Instantiate(meshGameObject, new Vector3(0, 0, 15), Quaternion.identity);
            // Integer Random.Range excludes the max, so rows 0 to 14 are drawn.
            randomMesh1 = Random.Range(0, 15);
            thrown.GetComponent<Cube>().SetXY(throws[randomMesh1, 0], throws[randomMesh1, 1]);
            // Once the Lap count passes circlesAmount (11 with the default 10), each tick throws a
            // second obstacle along a different row.
            if (GameObject.Find("Lap").GetComponent<Lap>().laps > circlesAmount)
            {
                do
                {
                    randomMesh2 = Random.Range(0, 15);
                }
                while (randomMesh2 == randomMesh1);
                    thrown = Instantiate(meshGameObject, new Vector3(0, 0, 15), Quaternion.identity);
                thrown.GetComponent<Cube>().SetXY(throws[randomMesh2, 0], throws[randomMesh2, 1]);
            }
        }
    }

    public IEnumerator StarsInstance()
    {
        starNumber = 1;
        while (stars)
        {
            yield return new WaitForSeconds(starsAppear);
            starNumber += 1;
            // randomMesh2 stays 0 until a second obstacle has been thrown, so row 0 is also
            // skipped for stars early on.
            do
            {
                randomStar = Random.Range(0, 15);
            }
            while (randomStar == randomMesh1 || randomStar == randomMesh2);
            GameObject thrown = Instantiate(star, new Vector3(0, 0, 15), Quaternion.identity);
            thrown.GetComponent<Star>().number = starNumber;
            thrown.GetComponent<Star>().SetXY(throws[randomStar, 0], throws[randomStar, 1]);
        }
    }

    public void StarsAward()
    {
        stars = false;
        for (int i = 0; i <= 14; i++)
        {
            // These stars keep the default number 0, which StarsProcessing ignores, so the burst
            // neither breaks nor extends a streak.
            GameObject thrown = Instantiate(star, new Vector3(0, 0, 15), Quaternion.identity);
            thrown.GetComponent<Star>().SetXY(throws[i, 0], throws[i, 1]);
            
        }
        stars = true;
        StarsInstance();
    }

    public void TimingProcessing()
    {
        meshAppear -= decrement;
    }
}
