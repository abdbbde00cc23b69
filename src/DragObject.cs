/*
 * Lets a tool sprite be dragged with the mouse and snapped back to where the drag began. Static
 * flags tie it to OnTrigger: when a child trigger hits a target it sets stopmoving to freeze
 * dragging, then starts ReleaseInjection or ReleaseObject by name or calls ReleasePlucker. Each
 * path clears the lock again after an animation, a delay, or a sharp accelerometer jolt seen in
 * FixedUpdate. Soap and scrubber tools fade overlapping fungus or cracks each physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DragObject : MonoBehaviour
{
    public static string ObjectName = string.Empty;
    /// <summary>
    /// Shared lock: while true, pointer coordinates stop updating and the mouse down, drag and up
    /// handlers do nothing; OnTrigger sets it when a tool reaches a target.
    /// </summary>
    public static bool stopmoving;
    public Sprite PluckerSprite;
    public GameObject[] ParticlesObj;
    public GameObject Tutorials;
    public GameObject Phone;
    public static bool Shakebool;
    public Sprite[] Sprites;
    float LowPassKernelWidthInSeconds = 1.0f;
    float AccelerometerUpdateInterval = 1.0f / 60.0f;
    private Vector3 lowPassValue = Vector3.zero;

    float LowPassFilterFactor;
    private float x;
    private float y;
    /// <summary>
    /// Local position captured on mouse down; the tool returns here after a drag or a finished
    /// action, and the rise animation keeps its x.
    /// </summary>
    private Vector3 ThisPos;

    private bool release;
    private float startTime;
    private GameObject pinObject;

    private Vector3 Acc;
    private Vector3 DeltaAcc;
    // Use this for initialization
    void Awake()
    {
        Shakebool = false;

        Input.multiTouchEnabled = false;
        stopmoving = false;
        AccelerometerUpdateInterval = 1.0f / 60.0f;
        // With the defaults this is (1/60)/1, about 0.0167, so each filter step moves the smoothed
        // value under 2% of the way toward the new sample.
        LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
    }

    // Update is called once per frame
    void Update()
    {
        if (!stopmoving)
        {
            x = Input.mousePosition.x;

            y = Input.mousePosition.y;
        }

        if (release)
        {
            // Elapsed time is scaled so fracComplete = 2.5 × seconds since start: 0.2 s gives 0.5
            // and 0.4 s reaches 1, after which Lerp clamps at the end point.
            float time = (Time.time - startTime) * 5;

            float fracComplete = time / 2.0f;

            transform.position = Vector3.Lerp(new Vector3(ThisPos.x, -5.9f, 0), new Vector3(ThisPos.x, -3.520841f, 0), fracComplete);
            // Exact equality works because the clamped Lerp returns the end point itself; only
            // then does the animation stop.
            if (transform.position == new Vector3(ThisPos.x, -3.520841f, 0))
            {
                release = false;
            }
        }
    }

    void OnMouseDown()
    {
        if (!stopmoving)
        {
            Tutorial.runonce = true;

            ObjectName = gameObject.name;

            ThisPos = transform.localPosition;

            Tutorials.SetActive(true);
        }
    }

    void OnMouseDrag()
    {
        if (!stopmoving)
        {
            transform.position = Camera.main.ScreenToWorldPoint(new Vector3(x, y, 10.0f));
        }
    }

    void OnMouseUp()
    {
        if (!stopmoving)
        {
            transform.localPosition = ThisPos;

            foreach (GameObject par in ParticlesObj)
            {
                par.SetActive(false);

            }


            GameObject.Find("SoundManager").GetComponent<Soundmanager>().StopSounds();
        }
        // These run even when locked, so a release during an action still clears the held name.
        Tutorial.runonce = true;
        ObjectName = string.Empty;
    }

    /// <summary>
    /// Called by OnTrigger when the plucker reaches a pin; the pin is only removed later, when
    /// FixedUpdate detects a shake.
    /// </summary>
    public void ReleasePlucker(GameObject go)
    {
        pinObject = go;

        Shakebool = true;

        Phone.SetActive(true);
    }
    /// <summary>
    /// Started by name from OnTrigger when the injection reaches a mark. Sinks the tool 0.35 units
    /// and steps through Sprites 0 to 3 at 0.1 s intervals, so Sprites needs at least four entries,
    /// then unlocks dragging and sends the tool home.
    /// </summary>
    IEnumerator ReleaseInjection()
    {
        yield return new WaitForSeconds(0.5f);

        GameObject.Find("SoundManager").GetComponent<Soundmanager>().PlayinjectionSound();

        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 0.35f, transform.localPosition.z);

        gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[0];

        yield return new WaitForSeconds(0.1f);

        gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[1];

        yield return new WaitForSeconds(0.1f);

        gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[2];

        yield return new WaitForSeconds(0.1f);
        gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[3];

        stopmoving = false;

        transform.localPosition = ThisPos;

        ObjectName = string.Empty;

        StopCoroutine("ReleaseInjection");
    }
    IEnumerator ReleaseObject()
    {
        startTime = Time.time;

        release = true;

        ObjectName = string.Empty;

        yield return new WaitForSeconds(1f);

        stopmoving = false;

        StopCoroutine("ReleaseObject");
    }
    void OnTriggerStay2D(Collider2D other)
    {
        if (gameObject.name == "soap" || gameObject.name == "soapfront")
        {
            if (other.gameObject.tag == "fungus")
            {
                GameObject.Find("SoundManager").GetComponent<Soundmanager>().PlaybubbleSound();

                ParticlesObj[0].transform.position = transform.position;

                ParticlesObj[0].SetActive(true);

                var color = other.gameObject.GetComponent<SpriteRenderer>().color;
                // Each physics step removes a fraction 2 × deltaTime of the remaining alpha; with
                // a 0.02 s step that is 4%, so the fungus fades gradually.
                color.a = Mathf.Lerp(color.a, 0.0f, Time.deltaTime * 2);
                other.gameObject.GetComponent<SpriteRenderer>().color = color;
                if (color.a <= 0.1f)
                {
                    color.a = 0.0f;
                }
            }
        }
        else if (gameObject.name == "scruber")
        {
            if (other.gameObject.tag == "crack")
            {
                GameObject.Find("SoundManager").GetComponent<Soundmanager>().PlayRubSound();

                ParticlesObj[0].transform.position = transform.position;
                ParticlesObj[0].SetActive(true);

                var color = other.gameObject.GetComponent<SpriteRenderer>().color;
                // Alpha shrinks by a factor (1 − deltaTime) per step: at 1/60 s from full opacity
                // it takes about 137 steps, roughly 2.3 s of contact, to fall to 0.1, when the
                // crack counts as done and is destroyed.
                color.a = Mathf.Lerp(color.a, 0.0f, Time.deltaTime);
                other.gameObject.GetComponent<SpriteRenderer>().color = color;
                if (color.a <= 0.1f)
                {
                    OnTrigger.AllTaskCompleted++;

                    Destroy(other.gameObject);
                }
            }
        }
    }
    Vector3 LowPassFilter(Vector3 newSample)
    {
        lowPassValue = Vector3.Lerp(lowPassValue, newSample, LowPassFilterFactor);
        return lowPassValue;
    }

    void FixedUpdate()
    {
        Acc = Input.acceleration;

        // Subtracting the smoothed reading leaves only sudden changes; a jump of 0.7 or more on y
        // counts as a shake.
        DeltaAcc = Acc - LowPassFilter(Acc);

        if (Mathf.Abs(DeltaAcc.y) >= 0.7f)
        {

            if (Shakebool && pinObject != null)
            {

                GameObject.Find("SoundManager").GetComponent<Soundmanager>().PlayPluckerSound();

                OnTrigger.AllTaskCompleted++;
                GuiManager.shakeBoolRelease = true;

                Shakebool = false;
                Phone.SetActive(false);
                gameObject.GetComponent<SpriteRenderer>().sprite = PluckerSprite;

                Destroy(pinObject);
                stopmoving = false;
                transform.localPosition = ThisPos;
                ObjectName = string.Empty;
            }
        }
    }
}
