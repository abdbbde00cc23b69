/*
 * Shows one tutorial object, chosen by the dragged object's name, whenever the static runonce flag
 * is raised. Awake hides all Tutorials; Update consumes the flag, sets TutorialAnimation.Scaleme
 * so scaling restarts, and activates the entry matching DragObject.ObjectName.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
    public GameObject[] Tutorials;

    /// <summary>
    /// Static, so one raise is seen by whichever Tutorial instance updates first, and that instance
    /// clears it.
    /// </summary>
    public static bool runonce=false;

    private void Awake()
    {
        foreach (var item in Tutorials)
        {
            item.SetActive(false);
        }
    }
    void Update()
    {
        if (runonce)
        {
            runonce = false;

            TutorialAnimation.Scaleme = true;

            // Names map to fixed indices 0 to 9, so Tutorials needs ten entries; entries already
            // active are not hidden before another is shown.
            if (DragObject.ObjectName == "InjectionParent")
            {
                Tutorials[0].SetActive(true);
            }else if (DragObject.ObjectName == "pluckerParant")
            {
                Tutorials[1].SetActive(true);

            }else if (DragObject.ObjectName == "scruber")
            {
                Tutorials[2].SetActive(true);

            }else if (DragObject.ObjectName == "soap")
            {
                Tutorials[3].SetActive(true);
            }else if (DragObject.ObjectName == "water-spray")
            {
                Tutorials[4].SetActive(true);
            }else if (DragObject.ObjectName == "bandaid")
            {
                Tutorials[5].SetActive(true);
            }else if (DragObject.ObjectName == "blue-tube")
            {
                Tutorials[6].SetActive(true);
            }else if (DragObject.ObjectName == "orange-tube")
            {
                Tutorials[7].SetActive(true);
            }else if (DragObject.ObjectName == "soapfront")
            {

                Tutorials[8].SetActive(true);

            }else if (DragObject.ObjectName == "water-spray-front")
            {
                Tutorials[9].SetActive(true);
            }
            else
            {
                // An unknown name hides every entry.
                foreach (var item in Tutorials)
                {
                    item.SetActive(false);
                }
            }

        }
    }
}
