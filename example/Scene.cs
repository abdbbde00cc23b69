/*
 * Builds the whole scene in code for the host. Engine.NewScene empties the stub world, and Make
 * then creates each object and records it in objects under its name, or under a slash-joined path
 * for a child. The sound manager gets one AudioSource per slot and the Tutorials panel gets one
 * hint per tool. Each tray tool gets a sprite, a collider, inactive particles, a DragObject wired
 * to the shared panel, phone and sprites, and a trigger child where the table names one. Spot then
 * places the patient's tagged spots.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene, built in code as the engine would load it, with blank placeholder sprites and
/// sounds: every object named, tagged and wired as the scripts look it up.
/// </summary>
public partial class Host
{
    /// <summary>The sound slots in the order of Soundmanager's comment.</summary>
    public static readonly string[] SoundSlots = { "bandaid", "completion", "cream", "plucker", "rub", "water", "bubble", "injection" };

    /// <summary>Every object built, by name; a child as "parent/child".</summary>
    private readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    private void BuildScene()
    {
        // This must run before any object is made: each GameObject constructor adds itself to
        // Engine.objects, so clearing afterwards would drop the scene just built.
        Engine.NewScene();
        Soundmanager sounds = Make("SoundManager").AddComponent<Soundmanager>();
        sounds.Sounds = new AudioSource[SoundSlots.Length];
        for (int i = 0; i < SoundSlots.Length; i++)
        {
            // Sounds[i] belongs to SoundSlots[i], which the tests rely on through Array.IndexOf.
            // Every source sits on the one SoundManager object.
            sounds.Sounds[i] = sounds.gameObject.AddComponent<AudioSource>();
        }

        Camera camera = Make("Main Camera").AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 5;
        // Half the view is 5 units high and, on a 1080 by 1920 screen, 5 × 1080 / 1920 = 2.8125
        // units wide. The stub's ScreenToWorldPoint therefore maps pixel (810, 1440) to (1.40625,
        // 2.5).
        camera.transform.position = new Vector3(0, 0, -10);

        GameObject panel = Make("Tutorials");
        Tutorial tutorial = panel.AddComponent<Tutorial>();
        // In the order of Tutorial.Update.
        string[] hints = { "injection", "plucker", "scruber", "soap", "water-spray", "bandaid", "blue-tube", "orange-tube", "soapfront", "water-spray-front" };
        tutorial.Tutorials = new GameObject[hints.Length];
        for (int i = 0; i < hints.Length; i++)
        {
            // Each hint is a child of the panel, so its key is a path such as "Tutorials/soap
            // hint". Tutorials[0], the injection hint, also gets injectionTute below.
            tutorial.Tutorials[i] = Make(hints[i] + " hint", panel);
            tutorial.Tutorials[i].AddComponent<TutorialAnimation>();
        }
        tutorial.Tutorials[0].AddComponent<injectionTute>();

        ResolutionManager fit = Make("ResolutionManager").AddComponent<ResolutionManager>();
        fit.BackGround = new[] { Make("background"), Make("background 2") };
        fit.ButtonsParant = new[] { Make("buttons"), Make("buttons 2") };
        fit.TutorialsBG = panel;

        GameObject phone = Make("phone", null, 1.5f, 3);
        phone.AddComponent<ShakeTute>();
        // The phone is switched off before the first frame, so its scripts don't wake yet. In the
        // stub, turning it on later runs Awake and OnEnable at once.
        phone.SetActive(false);

        // Each tool on the tray, with the child whose name OnTrigger checks, where it handles it.
        string[,] tools =
        {
            { "InjectionParent", "injection" }, { "pluckerParant", "plucker" }, { "scruber", null }, { "soap", null },
            { "soapfront", null }, { "water-spray", "water-spray" }, { "water-spray-front", "water-spray" },
            { "bandaid", "bandaid" }, { "blue-tube", "blue-tube" }, { "orange-tube", "orange-tube" },
        };
        Sprite plucked = Blank("plucker closed");
        Sprite[] injectionFrames = { Blank("injection 1"), Blank("injection 2"), Blank("injection 3"), Blank("injection 4") };
        for (int i = 0; i < tools.GetLength(0); i++)
        {
            // Lays the ten tools along one row, from x = -2.7 for i = 0 to x = 2.7 for i = 9, all
            // at the same y.
            GameObject tool = Make(tools[i, 0], null, -2.7f + i * 0.6f, -3.520841f);
            tool.AddComponent<SpriteRenderer>().sprite = Blank(tool.name);
            tool.AddComponent<Collider2D>();
            GameObject particles = Make(tool.name + " particles");
            particles.SetActive(false);
            DragObject drag = tool.AddComponent<DragObject>();
            drag.ParticlesObj = new[] { particles };
            drag.Tutorials = panel;
            drag.Phone = phone;
            drag.PluckerSprite = plucked;
            drag.Sprites = injectionFrames;
            if (tools[i, 1] != null)
            {
                // The table gives the child's name, not the tool's, so both water sprays get a
                // child named "water-spray". The trigger reuses the drag's ParticlesObj array, so
                // both see the same particles object.
                OnTrigger trigger = Make(tools[i, 1], tool).AddComponent<OnTrigger>();
                trigger.ParticlesObj = drag.ParticlesObj;
                trigger.PluckerSprite = plucked;
            }
        }

        // The patient's spots; marks and pins stand where OnTrigger snaps the tools to them.
        Spot("m1", "mark", -0.1549447f, 1.762209f);
        Spot("m2", "mark", -0.6241846f, -0.7599547f);
        Spot("m3", "mark", -0.5749037f, -2.428093f);
        Spot("m4", "mark", -0.6450014f, 0.1004547f);
        Spot("pin 1", "Pin", -0.88f, 1.815983f);
        Spot("pin 2", "Pin", 0.49f, 1.477097f);
        Spot("pin 3", "Pin", -2.300994f, 1.358455f);
        Spot("pin 4", "Pin", -2f, -0.6127627f);
        Spot("crack", "crack", 1.2f, -1);
        Spot("fungus", "fungus", 1, 0.5f).AddComponent<FungusAnimation>();
        Spot("dirt", "dirt", -1.5f, 0);
        Spot("fungus b", "greenfungus", 1.8f, 1, "blue cream");
        Spot("fungus b2", "greenfungus", 1.8f, -0.2f, "blue cream");
        Spot("allergy", "redfungus", -1.8f, 2.5f, "cream");
        Spot("allergy 2", "redfungus", -1.8f, -1.5f, "cream");
        Spot("cut 1", "cut", 0.3f, 2.6f, "bandaid");
        Spot("cut 2", "cut", 0.6f, -2, "bandaid");
        Spot("cut 3", "cut", 2, 2.2f, "bandaid");
    }

    private GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        // The parent is set before the position, so x and y end up relative to the parent. The
        // stub's parent setter keeps the world position, which the next line then overwrites.
        obj.transform.parent = parent?.transform;
        obj.transform.localPosition = new Vector3(x, y, 0);
        // A top-level object is keyed by its name and a child by its full path. Making the same
        // name twice at the same place replaces the earlier entry.
        objects[parent == null ? name : PathOf(parent) + "/" + name] = obj;
        return obj;
    }

    /// <summary>A spot with a sprite and a collider (a polygon one on a cut), and its inactive child.</summary>
    private GameObject Spot(string name, string tag, float x, float y, string child = null)
    {
        GameObject spot = Make(name, null, x, y, tag);
        spot.AddComponent<SpriteRenderer>().sprite = Blank(name);
        if (tag == "cut")
        {
            spot.AddComponent<PolygonCollider2D>();
        }
        else
        {
            spot.AddComponent<Collider2D>();
        }
        if (child != null)
        {
            GameObject inner = Make(child, spot);
            inner.AddComponent<SpriteRenderer>().sprite = Blank(child);
            inner.SetActive(false);
        }
        return spot;
    }

    private static Sprite Blank(string name)
    {
        return new Sprite { name = name };
    }

    private static string PathOf(GameObject obj)
    {
        Transform parent = obj.transform.parent;
        // Climbs to the root, so a grandchild comes out as "a/b/c", the same key Make stores.
        return parent == null ? obj.name : PathOf(parent.gameObject) + "/" + obj.name;
    }
}
