/*
 * Every SpawnDelay seconds, starting five seconds after Start, clones OBJ at a fixed point and
 * destroys each clone destructtime seconds later.
 */
using UnityEngine;

public class SpawnOncomingFence : MonoBehaviour
{
    public float SpawnDelay = 5f;
    public System.Type speed = typeof(Vector3);
    public GameObject OBJ;
    public float destructtime;

    void AddTime ()
    {
        GameObject clone = Instantiate(OBJ, new Vector3(-7.05f, -0.14f, 16f), Quaternion.identity);
        Destroy(clone, destructtime);
    }

    void Awake()
    {
    }

    void Start()
    {
        InvokeRepeating("AddTime", 5, SpawnDelay);
    }
}
