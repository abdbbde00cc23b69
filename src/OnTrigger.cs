/*
 * Handles what a tool does when its trigger child touches a target, choosing behaviour by this
 * object's own name and the other object's tag and name. Injection, plucker and bandaid hits lock
 * dragging through DragObject.stopmoving, snap the parent tool into place where the target name
 * matches, and hand off to the parent's DragObject; the cream tubes reveal a cream child on the
 * fungus. Targets stored in obj fade in LateUpdate and are destroyed at alpha 0.1, and each
 * finished task adds one to the shared AllTaskCompleted counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OnTrigger : MonoBehaviour
{

    /// <summary>
    /// Static, so every tool and the shake handler in DragObject add to one shared count.
    /// </summary>
    public static int AllTaskCompleted = 0;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (gameObject.name == "injection")
        {
            if (other.gameObject.tag == "mark")
            {
                DragObject.stopmoving = true;

             
                // Unlisted mark names leave the tool where it is but still start the injection
                // sequence.
                if (other.gameObject.name == "m1")
                {
                    transform.parent.localPosition = new Vector3(-0.1549447f, 1.762209f, transform.parent.localPosition.z);

                }
                else if (other.gameObject.name == "m2")
                {
                    transform.parent.localPosition = new Vector3(-0.6241846f, -0.7599547f, transform.parent.localPosition.z);

                }
                else if (other.gameObject.name == "m3")
                {
                    transform.parent.localPosition = new Vector3(-0.5749037f, -2.428093f, transform.parent.localPosition.z);

                }
                else if (other.gameObject.name == "m4")
                {
                    transform.parent.localPosition = new Vector3(-0.6450014f, 0.1004547f, transform.parent.localPosition.z);

                }

                // Stored for LateUpdate, which fades this mark at triple speed and counts the task
                // only once the mark is destroyed.
                obj = other.gameObject;

                desinj = true;
                // Starting it on the parent's DragObject lets it restore that script's ThisPos and
                // unlock dragging when done.
                transform.parent.gameObject.GetComponent<DragObject>().StartCoroutine("ReleaseInjection");
            }
        }
        else if (gameObject.name == "plucker")
        {
            if (other.gameObject.tag == "Pin")
            {
                DragObject.stopmoving = true;

                transform.parent.gameObject.GetComponent<SpriteRenderer>().sprite = PluckerSprite;

                if (other.gameObject.name == "pin 1")
                {
                    transform.parent.localPosition = new Vector3(-0.88f, 1.815983f, transform.parent.localPosition.z);

                }
                else if (other.gameObject.name == "pin 2")
                {
                    transform.parent.localPosition = new Vector3(0.49f, 1.477097f, transform.parent.localPosition.z);

                }
                else if (other.gameObject.name == "pin 3")
                {
                    transform.parent.localPosition = new Vector3(-2.300994f, 1.358455f, transform.parent.localPosition.z);

                }
                else if (other.gameObject.name == "pin 4")
                {
                    transform.parent.localPosition = new Vector3(-2f, -0.6127627f, transform.parent.localPosition.z);

                }
                // Task credit for the plucker comes later, from the shake handler in DragObject,
                // not here.
                transform.parent.gameObject.GetComponent<DragObject>().ReleasePlucker(other.gameObject);
            }
        }
        else if (gameObject.name == "orange-tube")
        {
            if (other.gameObject.tag == "greenfungus")
            {
                // A target still fading from an earlier hit is removed at once, since obj can
                // track only one.
                if (obj != null)
                {
                    Debug.Log("yesyes" + obj.name);
                    Destroy(obj);
                }

                if (other.gameObject.name == "fungus b")
                {

                    other.gameObject.transform.FindChild("blue cream").gameObject.SetActive(true);
                }
                else if (other.gameObject.name == "fungus b2")
                {
                    other.gameObject.transform.FindChild("blue cream").gameObject.SetActive(true);
                }
                GameObject.Find("SoundManager").GetComponent<Soundmanager>().PlayCreamSound();

                AllTaskCompleted++;

                // obj is per component, so each tube tracks its own fading target.
                desobj = true;
                obj = other.gameObject;

            }
        }
        else if (gameObject.name == "blue-tube")
        {
            if (other.gameObject.tag == "redfungus")
            {
                if (other.gameObject.name == "allergy")
                {

                    other.gameObject.transform.FindChild("cream").gameObject.SetActive(true);
                }
                else if (other.gameObject.name == "allergy 2")
                {

                    other.gameObject.transform.FindChild("cream").gameObject.SetActive(true);
                }

                if (obj != null)
                {
                    Destroy(obj);
                }
                desobj = true;
                obj = other.gameObject;
                AllTaskCompleted++;

                GameObject.Find("SoundManager").GetComponent<Soundmanager>().PlayCreamSound();
            }
        }
        else if (gameObject.name == "bandaid")
        {
            if (other.gameObject.tag == "cut")
            {
                DragObject.stopmoving = true;

                if (other.gameObject.name == "cut 1")
                {

                    other.gameObject.transform.FindChild("bandaid").gameObject.SetActive(true);
                }
                if (other.gameObject.name == "cut 2")
                {

                    other.gameObject.transform.FindChild("bandaid").gameObject.SetActive(true);
                }
                if (other.gameObject.name == "cut 3")
                {

                    other.gameObject.transform.FindChild("bandaid").gameObject.SetActive(true);
                }
                // Disabling the cut's collider stops further trigger entries, so each cut is
                // bandaged and counted once.
                other.gameObject.transform.GetComponent<PolygonCollider2D>().enabled = false;
                transform.parent.gameObject.GetComponent<DragObject>().StartCoroutine("ReleaseObject");
                AllTaskCompleted++;


                GameObject.Find("SoundManager").GetComponent<Soundmanager>().PlaybandaidSound();
            }

        }
    }
    void OnTriggerStay2D(Collider2D other)
    {

        if (gameObject.name == "water-spray")
        {
            if (other.gameObject.tag == "dirt")
            {
                GameObject.Find("SoundManager").GetComponent<Soundmanager>().PlaywaterSound();

                ParticlesObj[0].SetActive(true);


                var color = other.gameObject.GetComponent<SpriteRenderer>().color;
                // Fades dirt by a deltaTime fraction of its remaining alpha each physics step
                // while the spray overlaps it.
                color.a = Mathf.Lerp(color.a, 0.0f, Time.deltaTime);
                other.gameObject.GetComponent<SpriteRenderer>().color = color;
                if (color.a <= 0.1f)
                {

                }
            }
        }
    }
    /// <summary>
    /// Waits two seconds, then destroys the given object and counts one task.
    /// </summary>
    IEnumerator DestroyOther(GameObject obj)
    {
        yield return new WaitForSeconds(2.0f);

        Destroy(obj);

        AllTaskCompleted++;

        StopCoroutine("DestroyOther");
    }


    public GameObject[] ParticlesObj;

    public Sprite PluckerSprite;

    bool injectionPicked;

    bool desobj;
    bool desinj;
    GameObject obj;
    void LateUpdate()
    {
        if (desobj)
        {
            if (obj != null)
            {
                var color = obj.gameObject.GetComponent<SpriteRenderer>().color;
                // Lerp toward 0 by a deltaTime fraction gives exponential decay: at 60 frames per
                // second alpha 1 reaches 0.1 after about 137 frames, roughly 2.3 s.
                color.a = Mathf.Lerp(color.a, 0.0f, Time.deltaTime);
                obj.gameObject.GetComponent<SpriteRenderer>().color = color;
                // The first child gets the same colour so both fade together, which means obj
                // needs at least one child with a SpriteRenderer.
                obj.gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = color;
                if (color.a <= 0.1f)
                {
                    desobj = false;


                    Destroy(obj);
                }
            }
        }
        else if (desinj)
        {
            if (obj != null)
            {
                var color = obj.gameObject.GetComponent<SpriteRenderer>().color;
                // Triple rate: at 60 frames per second alpha falls about 5% a frame and reaches
                // 0.1 after about 45 frames, roughly 0.75 s.
                color.a = Mathf.Lerp(color.a, 0.0f, Time.deltaTime * 3);
                obj.gameObject.GetComponent<SpriteRenderer>().color = color;
                if (color.a <= 0.1f)
                {
                    AllTaskCompleted++;

                    desinj = false;

                    Destroy(obj);
                }
            }
            
        }
    }
}
