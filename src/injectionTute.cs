/*
 * Bobs the object between y -0.5 and y 1 each frame; velocity is subtracted, so 5 moves down, -5
 * up, starting downward at 10.
 */
using UnityEngine;

public class injectionTute : MonoBehaviour
{
    private float velocity = 10;


    void Update()
    {

        transform.position = new Vector3(transform.position.x,transform.position.y - (velocity * Time.deltaTime), transform.position.z);
        if (transform.position.y >= 1) {

            velocity = 5;

        }
        else if(transform.position.y <= -0.5){

            velocity = -5;
        
        }


    }
}
