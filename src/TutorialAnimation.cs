using UnityEngine;

public class TutorialAnimation : MonoBehaviour
{
/// <summary>
/// Static: the first instance reaching full size stops every other instance growing, until an
/// instance is enabled again.
/// </summary>
public static bool Scaleme = true;

    void LateUpdate()
    {
        if (Scaleme)
        {

            transform.localScale = Vector3.MoveTowards(transform.localScale, Vector3.one, Time.deltaTime*10);

            if (transform.localScale == Vector3.one)
            {

                Scaleme = false;

            }

        }
    }

    void OnEnable()
    {

        transform.localScale = new Vector3(0.2f,0.2f,1f);
        Scaleme = true;

    }

}
