using UnityEngine;


/// <summary>
/// Every 3 to 5 seconds it spawns one enemy at this object's x, on one of two heights.
/// </summary>
public class spawnScript : MonoBehaviour
{
    /// <summary>
    /// Other scripts read this shared speed. It is negative, set to -4 in Start.
    /// </summary>
    public static float speedEnemies;

    public GameObject pulgaPrefab;
    public GameObject passaroPrefab;
    private float rateSpawn;
    public float currentTime;
    private int posicao;
    private float y;
    public float posA;
    public float posB;

    // Use this for initialization
    void Start ()
    {
        currentTime = 0;
        speedEnemies = -4;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The interval of 3, 4 or 5 seconds is drawn once at the start of each wait.
        if (currentTime == 0) rateSpawn = Random.Range(3, 6);
        currentTime += Time.deltaTime;

        if (currentTime >= rateSpawn)
        {
            currentTime = 0;
            // Random.Range(1, 100) gives 1 to 99. Values from 51 to 99 (49 of them) give
            // passaroPrefab at posA, and values from 1 to 50 (50 of them) give pulgaPrefab at
            // posB.
            posicao = Random.Range(1, 100);
           
            

           
            if (posicao > 50)
            {
                y = posA;
                GameObject passaroTemp = Instantiate(passaroPrefab);
                passaroTemp.transform.position = new Vector3(transform.position.x, y, passaroTemp.transform.position.z);
            }
            else
            {
                y = posB;
                GameObject pulgaTemp = Instantiate(pulgaPrefab);
                pulgaTemp.transform.position = new Vector3(transform.position.x, y, pulgaTemp.transform.position.z);
                //instanciar o pulga
            }
            

        }
    }
}
