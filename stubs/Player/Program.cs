// The console host: it plays the engine's part for the game. It boots the game by adding GameInterface
// to a new GameObject in the scene named by the first argument, runs frames, and reads typed commands
// from standard input.
using System;
using System.Globalization;
using System.Linq;
using EnumDataDef;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float Frame = 1f / 30f;
    static int pads;

    public static void Main(string[] args)
    {
        Engine.Reset(args.Length > 0 ? args[0] : "MainMenu");
        new GameObject("GameInterface").AddComponent<GameInterface>();
        Engine.Step(Frame);
        Console.WriteLine("scene " + Application.loadedLevelName + "; commands: click <path>, wait <seconds>, screen, gift <GiftState>, pad <time> <x,y,z>..., touch <pad>, reset <pad>, quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line);
            try
            {
                if (words[0] == "quit")
                {
                    break;
                }
                Run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).ToString());
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "click":
                if (!Engine.Click(words[1]))
                {
                    Console.WriteLine("not shown: " + words[1]);
                }
                Engine.Step(Frame);
                break;
            case "wait":
                Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture), Frame);
                break;
            case "screen":
                Screen();
                break;
            case "gift":
                MonoSingleton<GiftManager>.Instance.ChangeGiftState((GiftState)Enum.Parse(typeof(GiftState), words[1]));
                Engine.Step(Frame);
                break;
            case "pad":
                Pad(words);
                break;
            case "touch":
            case "reset":
                GameObject pad = Engine.Find(words[1]);
                if (pad == null)
                {
                    Console.WriteLine("no pad " + words[1]);
                    break;
                }
                if (words[0] == "touch")
                {
                    Engine.Trigger(pad, SingletonNoMono<RoleService>.Instance.GetRunningRole().GetItemBox);
                }
                else
                {
                    pad.GetComponent<GoToTargetTriggerPoint>().Reset();
                }
                Engine.Step(Frame);
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    /// <summary>A spring pad as the level's road holds one: a trigger, a spring and its waypoints.</summary>
    static void Pad(string[] words)
    {
        GameObject pad = new GameObject("Pad" + ++pads);
        pad.AddComponent<BoxCollider>();
        GoToTargetTriggerPoint point = pad.AddComponent<GoToTargetTriggerPoint>();
        point.time = float.Parse(words[1], CultureInfo.InvariantCulture);
        point.springAnim = pad.AddComponent<Animation>();
        for (int i = 2; i < words.Length; i++)
        {
            float[] v = words[i].Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            GameObject waypoint = new GameObject("Point" + (i - 1));
            waypoint.transform.SetParent(pad.transform);
            waypoint.transform.position = new Vector3(v[0], v[1], v[2]);
        }
        Engine.Step(Frame);
        Console.WriteLine("made " + pad.name);
    }

    /// <summary>Each shown panel with its active objects, then the level's objects and where they are.</summary>
    static void Screen()
    {
        GameStateBase state = GameStateManager.Instance.pCurrentGS;
        Console.WriteLine("state " + (state == null ? "none" : state.GetType().Name) + ", time scale " + Time.timeScale);
        GameObject uiRoot = Engine.Roots.FirstOrDefault(r => r.name == "UIRoot");
        for (int i = 0; uiRoot != null && i < uiRoot.transform.childCount; i++)
        {
            GameObject panel = uiRoot.transform.GetChild(i).gameObject;
            if (panel.activeSelf)
            {
                Console.WriteLine("[" + panel.name + "]");
                PrintShown(panel.transform, "");
            }
        }
        Console.WriteLine("level:");
        foreach (GameObject root in Engine.Roots.Where(r => r.name != "UIRoot" && !r.dontDestroy))
        {
            Collider trigger = root.GetComponentIfAny<Collider>();
            Animation anim = root.GetComponentIfAny<Animation>();
            Console.WriteLine("  " + root.name + " " + root.transform.position
                + (trigger != null ? (trigger.enabled ? " trigger on" : " trigger off") : "")
                + (anim != null ? (anim.isPlaying ? " spring playing" : " spring at " + anim.sampledTime.ToString("F2")) : "")
                + Children(root.transform));
        }
    }

    static void PrintShown(Transform parent, string prefix)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform t = parent.GetChild(i);
            if (!t.gameObject.activeSelf)
            {
                continue;
            }
            string path = prefix + t.name;
            Text text = t.gameObject.GetComponentIfAny<Text>();
            Image image = t.gameObject.GetComponentIfAny<Image>();
            RawImage raw = t.gameObject.GetComponentIfAny<RawImage>();
            Console.WriteLine("  " + path
                + (text != null ? " text \"" + text.text + "\"" : "")
                + (image != null && image.sprite != null ? " sprite " + image.sprite.name : "")
                + (image != null && image.overrideSprite != null ? " override " + image.overrideSprite.name : "")
                + (raw != null && raw.texture != null ? " texture " + raw.texture.name : "")
                + (t.localScale.x != 1f ? " scale " + t.localScale : ""));
            PrintShown(t, path + "/");
        }
    }

    static string Children(Transform t)
    {
        string list = "";
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            AudioSource audio = child.gameObject.GetComponentIfAny<AudioSource>();
            list += (i == 0 ? ": " : ", ") + child.name + " " + child.position + (child.gameObject.activeSelf ? "" : " (off)")
                + (audio != null && audio.isPlaying ? " playing " + audio.clip.name : "");
        }
        return list;
    }

    static T GetComponentIfAny<T>(this GameObject go) where T : Component
    {
        return go.components.OfType<T>().FirstOrDefault();
    }
}
