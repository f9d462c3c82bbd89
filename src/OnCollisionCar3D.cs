/*
 * Prints a message when this object's collider hits an object tagged Wall.
 */
using UnityEngine;

public class OnCollisionCar3D : MonoBehaviour {

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Wall")
            print("Game Over");
    }
    void GameOver()
    {
        Application.LoadLevel("0");
    }
}
