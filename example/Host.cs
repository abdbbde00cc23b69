/*
 * Drives a scene from text moves: Main reads one move per line from standard input and prints what
 * Play returns. Each move becomes engine input (mouse messages to the held object, a mouse
 * position, trigger messages between the held object and a spot, or a tilt) and then runs frames,
 * mostly through Step. Step sends OnTriggerStay2D before each frame while a touch lasts, so held
 * and touching carry state from one move to the next. Every answer ends with a status line of
 * time, flags and playing sounds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part and no more: runs the frames, and passes the player's moves to the
/// scripts as touches, the accelerometer and collisions. Every result comes from the scripts.
/// </summary>
public partial class Host
{
    /// <summary>
    /// Object that got OnMouseDown; drag, touch and up act on it until up clears it.
    /// </summary>
    private GameObject held;
    /// <summary>
    /// Spot the held object entered with touch; Step keeps sending it OnTriggerStay2D until up
    /// clears it.
    /// </summary>
    private GameObject touching;

    /// <summary>Builds the scene for a screen of that size and runs its first frame.</summary>
    public Host(int width, int height)
    {
        Screen.width = width;
        Screen.height = height;
        // Acceleration starts at zero so the first frame sees no shake.
        Input.acceleration = Vector3.zero;
        BuildScene();
        // This first frame runs Awake, OnEnable and Start of the scripts that are active.
        Step();
    }

    /// <summary>An object of the scene by name, a child as "parent/child"; null once destroyed.</summary>
    public GameObject this[string name]
    {
        get { return objects[name]; }
    }

    public static void Main(string[] args)
    {
        var host = new Host(int.Parse(args[0]), int.Parse(args[1]));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
            {
                Console.WriteLine(host.Play(line));
            }
        }
    }

    /// <summary>Plays one move and returns what it printed, ending with the status line.</summary>
    public string Play(string move)
    {
        // Splits into at most two parts, so "drag 10 20" gives the move "drag" and the argument
        // "10 20".
        string[] words = move.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        string shown = "";
        bool named = words[0] == "down" || words[0] == "touch" || words[0] == "show";
        if (named && !objects.ContainsKey(arg))
        {
            return "no object named '" + arg + "'";
        }
        switch (words[0])
        {
            case "down":
                held = objects[arg];
                held.SendMessage("OnMouseDown");
                Step();
                break;
            case "drag":
                string[] point = arg.Split(' ');
                if (point.Length != 2 || !float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                    || !float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
                {
                    return "drag takes a screen point: drag X Y";
                }
                Input.mousePosition = new Vector3(x, y, 0);
                // The frame runs before OnMouseDrag, so Update sees the new mouse position before
                // the drag message does.
                Step();
                held?.SendMessage("OnMouseDrag");
                break;
            case "touch":
                if (held == null || !Touchable(objects[arg]))
                {
                    return "nothing held, or '" + arg + "' can't be touched";
                }
                touching = objects[arg];
                Trigger("OnTriggerEnter2D");
                // Engine.Frame rather than Step, so the frame right after an enter carries no
                // OnTriggerStay2D.
                Engine.Frame();
                break;
            case "up":
                held?.SendMessage("OnMouseUp");
                held = touching = null;
                Step();
                break;
            case "shake":
                // The tilt lasts one frame only: it is set back to zero right after it.
                Input.acceleration = new Vector3(0, 1.5f, 0);
                Step();
                Input.acceleration = Vector3.zero;
                break;
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                {
                    return "wait takes seconds: wait 1.5";
                }
                // The frame count is seconds over the 1/60 s step, rounded: wait 1.5 runs 90
                // frames, and zero or a negative time runs none.
                for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime); frame++)
                {
                    Step();
                }
                break;
            case "show":
                // show runs no frame, so time and state stay as they were.
                shown = Show(arg) + Environment.NewLine;
                break;
            default:
                return "unknown move '" + words[0] + "': down, drag, touch, up, shake, wait or show";
        }
        return shown + Status();
    }

    private string Status()
    {
        var playing = new List<string>();
        AudioSource[] sounds = objects["SoundManager"].GetComponent<Soundmanager>().Sounds;
        for (int i = 0; i < sounds.Length; i++)
        {
            if (sounds[i].isPlaying)
            {
                // A sound's name comes from SoundSlots at the same index as in the Sounds array.
                playing.Add(SoundSlots[i]);
            }
        }
        return string.Format(CultureInfo.InvariantCulture, "t={0:0.00}s done={1} held={2} locked={3} sounds={4}",
            Time.time, OnTrigger.AllTaskCompleted, DragObject.ObjectName == "" ? "-" : DragObject.ObjectName,
            DragObject.stopmoving, playing.Count == 0 ? "-" : string.Join(",", playing));
    }

    private string Show(string name)
    {
        GameObject obj = objects[name];
        // The Object equality makes a destroyed object equal null, so it reads as gone.
        if (obj == null)
        {
            return name + ": gone";
        }
        SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
        Vector3 position = obj.transform.position;
        Vector3 scale = obj.transform.localScale;
        // Rotation z is the quaternion's z component, not an angle in degrees.
        return string.Format(CultureInfo.InvariantCulture,
            "{0}: active={1} position=({2:0.###}, {3:0.###}) scale=({4:0.###}, {5:0.###}) rotation z={6:0.###} sprite={7} alpha={8}",
            name, obj.activeSelf, position.x, position.y, scale.x, scale.y, obj.transform.localRotation.z,
            renderer?.sprite?.name ?? "-", renderer == null ? "-" : renderer.color.a.ToString("0.###", CultureInfo.InvariantCulture));
    }

    /// <summary>A spot that is destroyed, inactive or whose collider is off meets nothing.</summary>
    private static bool Touchable(GameObject spot)
    {
        return spot != null && spot.activeSelf && spot.GetComponent<Collider2D>() != null && spot.GetComponent<Collider2D>().enabled;
    }

    /// <summary>Sends a trigger message with the spot's collider to the held tool and its children.</summary>
    private void Trigger(string message)
    {
        Collider2D collider = touching.GetComponent<Collider2D>();
        held.SendMessage(message, collider);
        // Only direct children get the message, not their children; an inactive child ignores it,
        // as SendMessage returns at once.
        for (int i = 0; i < held.transform.childCount; i++)
        {
            held.transform.GetChild(i).gameObject.SendMessage(message, collider);
        }
    }

    /// <summary>One frame, with OnTriggerStay2D first while the held tool still touches a spot.</summary>
    private void Step()
    {
        // A spot that is destroyed or turned off stops the stay messages, though touching stays
        // set until up.
        if (held != null && touching != null && Touchable(touching))
        {
            Trigger("OnTriggerStay2D");
        }
        Engine.Frame();
    }
}
