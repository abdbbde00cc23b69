/*
 * Bobs the object between y 2 and y 4 each frame; velocity is subtracted, so 5 moves down, -5 up,
 * starting downward at 10.
 */
using UnityEngine;

public class ShakeTute : MonoBehaviour
{
    private float velocity = 10;
    void Update()
    {

        transform.position = new Vector3(transform.position.x,transform.position.y - (velocity * Time.deltaTime), transform.position.z);
        if (transform.position.y >= 4) {

            velocity = 5;

        }
        else if(transform.position.y <= 2){

            velocity = -5;
        
        }


    }
}
