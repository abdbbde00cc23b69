using UnityEngine;

public class GuiManager : MonoBehaviour
{
    /// <summary>
    /// Set by DragObject when a shake pulls a pin.
    /// </summary>
    public static bool shakeBoolRelease;
}
