/*
 * Rocks the object back and forth about z at 10 degrees per second, reversing on quaternion z
 * values rather than on angles.
 */
using UnityEngine;

public class FungusAnimation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        finalLimit = true;
    }	

    bool finalLimit;
    // Update is called once per frame
    void Update()
    {
        if (transform.localRotation.z <= 0.25 && finalLimit)
        {
            transform.Rotate(new Vector3(0, 0, 10 * Time.deltaTime));
            // For a pure z rotation the quaternion z is sin(angle/2), so 0.18 is about 20.7
            // degrees and 0.05 about 5.7 degrees.
            if (transform.localRotation.z > 0.18)
            {
                finalLimit = false;
            }
        }
        else if (transform.rotation.z >= -0.2)
        {
            transform.Rotate(new Vector3(0, 0, -10 * Time.deltaTime));
            if (transform.rotation.z < 0.05f)
            {
                finalLimit = true;
            }
        }
    }
}
