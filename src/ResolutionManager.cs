/*
 * Adjusts the scene once at startup to fit the screen's aspect ratio. Start reduces Screen.width
 * and Screen.height by their greatest common divisor into a "w:h" string and switches on that
 * exact text. Each matching case sets the x scale of both BackGround objects and both
 * ButtonsParant objects to a fixed value, keeping y and z. Most cases also set the x local
 * position of TutorialsBG. Ratios with no case leave the scene as authored in the editor, and
 * since only Start runs this, a later change in screen size is not applied.
 */
using UnityEngine;

public class ResolutionManager : MonoBehaviour
{
    // Start is called before the first frame update

    public GameObject[] BackGround;
    /// <summary>
    /// Like BackGround, read at indices 0 and 1 only, so each array set in the Inspector needs at
    /// least two entries or a matching case throws IndexOutOfRangeException; extra entries are
    /// ignored.
    /// </summary>
    public GameObject[] ButtonsParant;
    /// <summary>
    /// Only its x local position is changed; y and z are copied back from the current value.
    /// </summary>
    public GameObject TutorialsBG;

    /// <summary>
    /// Every case writes a whole new Vector3 rebuilt from the current y and z, because
    /// transform.localScale and localPosition return struct copies whose single components cannot
    /// be assigned through the property.
    /// </summary>
    void Start()
    {
        
        // Screen.width comes first, so the key reads width:height; 1080x1920 becomes "9:16", while
        // the same screen reported as 1920x1080 becomes "16:9", which no case lists.
        string aspectRatio = GetAspectRatio(Screen.width, Screen.height);

        // Logs the reduced key, which shows the exact string a new case must match for a screen
        // not yet handled.
        Debug.Log("Aspect ratio : " + aspectRatio);
        // Case keys must be written fully reduced, because GetAspectRatio divides both sides by
        // their greatest common divisor; a key whose two numbers share a factor, such as 18:32, is
        // never produced.
        switch (aspectRatio)
        {
            // Reached by e.g. 640x960, whose divisor 320 gives 2:3; backgrounds widen to 1.017 and
            // button groups narrow to 0.925.
            case "2:3":
                BackGround[0].transform.localScale = new Vector3(1.017f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(1.017f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.9250001f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.9250001f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.1460646f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // Same values as the 2:3 case; 1138x1708 reduces by 2 to this key.
            case "569:854":

                BackGround[0].transform.localScale = new Vector3(1.017f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(1.017f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.9250001f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.9250001f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.1460646f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // Unlike the 3:4 case, which uses the same scales, this case leaves TutorialsBG where
            // it is.
            case "641:854":
                BackGround[0].transform.localScale = new Vector3(1.13f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(1.13f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(1, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(1, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                break;
            // 1536x2048 reduces by 512 to 3:4; button groups go back to x scale 1 and TutorialsBG
            // to x position 0.
            case "3:4":
                BackGround[0].transform.localScale = new Vector3(1.13f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(1.13f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(1, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(1, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // Shares all its values with the 40:71, 16:10, 24:37 and 533:852 cases; a 958x1704
            // screen reduces by 2 to this key.
            case "479:852":
                BackGround[0].transform.localScale = new Vector3(0.9787295f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(0.9787295f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.9140622f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.9140622f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.388938f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // 1080x1920 reduces by 120 to 9:16; 0.86445 is the narrowest background scale in the
            // table.
            case "9:16":
                BackGround[0].transform.localScale = new Vector3(0.86445f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(0.86445f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.7750005f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.7750005f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.388938f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // 480x854 reduces by 2 to this key; backgrounds match the 3:5 case but buttons are
            // narrower, 0.7513871 against 0.8234382.
            case "240:427":
                BackGround[0].transform.localScale = new Vector3(0.9076725f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(0.9076725f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.7513871f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.7513871f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.388938f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // 640x1136 reduces by 16 to 40:71.
            case "40:71":
                BackGround[0].transform.localScale = new Vector3(0.9787295f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(0.9787295f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.9140622f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.9140622f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.388938f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // 1080x1812 reduces by 12 to 90:151; only this case uses 0.4775233 for the tutorial x
            // position.
            case "90:151":
                BackGround[0].transform.localScale = new Vector3(0.8930907f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(0.8930907f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.8340816f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.8340816f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.4775233f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // 480x800 reduces by 160 to 3:5; the 250:427 and 267:427 cases repeat these values.
            case "3:5":
                BackGround[0].transform.localScale = new Vector3(0.9076725f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(0.9076725f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.8234382f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.8234382f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.388938f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // 500x854 reduces by 2 to 250:427.
            case "250:427":

                BackGround[0].transform.localScale = new Vector3(0.9076725f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(0.9076725f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.8234382f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.8234382f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.388938f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // 534x854 reduces by 2 to 267:427.
            case "267:427":
                BackGround[0].transform.localScale = new Vector3(0.9076725f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(0.9076725f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.8234382f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.8234382f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.388938f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            case "16:10":
                BackGround[0].transform.localScale = new Vector3(0.9787295f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(0.9787295f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.9140622f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.9140622f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.388938f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // 720x1184 reduces by 16 to 45:74; each of its three values lies between those of the
            // 40:71 and 90:151 cases.
            case "45:74":
                BackGround[0].transform.localScale = new Vector3(0.9420272f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(0.9420272f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.8455077f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.8455077f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.4312544f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // 1200x1850 reduces by 50 to 24:37.
            case "24:37":
                BackGround[0].transform.localScale = new Vector3(0.9787295f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(0.9787295f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.9140622f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.9140622f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.388938f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // 1066x1704 reduces by 2 to 533:852.
            case "533:852":
                BackGround[0].transform.localScale = new Vector3(0.9787295f, BackGround[0].transform.localScale.y, BackGround[0].transform.localScale.z);
                BackGround[1].transform.localScale = new Vector3(0.9787295f, BackGround[1].transform.localScale.y, BackGround[1].transform.localScale.z);
                ButtonsParant[0].transform.localScale = new Vector3(0.9140622f, ButtonsParant[0].transform.localScale.y, ButtonsParant[0].transform.localScale.z);
                ButtonsParant[1].transform.localScale = new Vector3(0.9140622f, ButtonsParant[1].transform.localScale.y, ButtonsParant[1].transform.localScale.z);
                TutorialsBG.transform.localPosition = new Vector3(0.388938f, TutorialsBG.transform.localPosition.y, TutorialsBG.transform.localPosition.z);
                break;
            // Any other key, including ratios only slightly off a listed one, changes nothing;
            // matching is exact string comparison, not nearest ratio.
            default:
                break;
        }


    }


    /// <summary>
    /// Builds the key Start switches on by dividing both dimensions by their greatest common
    /// divisor, so the two numbers share no factor.
    /// </summary>
    private string GetAspectRatio(int width, int height)
    {
        // If both dimensions were 0 this would be 0 and the divisions below would throw
        // DivideByZeroException.
        int greatestDivider = GetGreatestDivider(width, height);

        int x = width / greatestDivider;
        int y = height / greatestDivider;

        // Plain integer concatenation, e.g. 1080/120 = 9 and 1920/120 = 16 give "9:16".
        return x + ":" + y;
    }

    /// <summary>
    /// Euclid's algorithm by repeated remainder; argument order does not matter, because when a is
    /// less than b the first pass just swaps them.
    /// </summary>
    private int GetGreatestDivider(int a, int b)
    {
        while (b != 0)
        {
            int temp = b;
            // Trace for (1080, 1920): the pair goes (1920, 1080), (1080, 840), (840, 240), (240,
            // 120), (120, 0), returning 120.
            b = a % b;
            a = temp;
        }
        // With b already 0, a is returned unchanged, so width 720 and height 0 give 720 and the
        // key "1:0".
        return a;
    }
}
