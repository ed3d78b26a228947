using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Does the Unity player's part: loads the saved prefs, starts at scene 0, passes on the typed
/// commands and saves the prefs at the end.
/// </summary>
public static class Player
{
    public static void Main()
    {
        Play(Console.In, "PlayerPrefs.txt");
    }

    public static void Play(TextReader input, string prefsFile)
    {
        PlayerPrefs.path = prefsFile;
        PlayerPrefs.Load();
        Scenes.Register();
        Engine.Start(0);
        string line;
        while ((line = input.ReadLine()) != null && Run(line)) { }
        PlayerPrefs.Save();
    }

    /// <summary>Runs one command; false on quit.</summary>
    public static bool Run(string line)
    {
        string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        Debug.ClearDeveloperConsole();
        switch (w.FirstOrDefault())
        {
            case null: break;
            case "click" when w.Length == 3: Click(w[1], w[2]); break;
            case "touch" when w.Length == 3 || w.Length == 4: Touch(w[1], w[2], w.Length == 4 ? int.Parse(w[3]) : 1); break;
            case "wait" when w.Length == 2:
                for (int i = (int)Math.Round(double.Parse(w[1], CultureInfo.InvariantCulture) * 60); i > 0; i--) Engine.Frame();
                break;
            case "show" when w.Length == 2 && Engine.Find(w[1], false) != null: Show(Engine.Find(w[1], false), ""); break;
            case "prefs": foreach (string p in PlayerPrefs.Lines()) Console.WriteLine(p); break;
            case "quit": return false;
            default: Console.WriteLine("commands: click OBJECT METHOD, touch OBJECT TAG [N], wait SECONDS, show OBJECT, prefs, quit"); break;
        }
        return true;
    }

    /// <summary>A button: the click sound of the scene's UIAudio, then the method; the frame then ends.</summary>
    static void Click(string name, string method)
    {
        GameObject g = Engine.Find(name, true);
        var hit = g == null ? null : g.Components.Select(c => new { c, m = c.GetType().GetMethod(method, Type.EmptyTypes) }).FirstOrDefault(x => x.m != null);
        if (hit == null)
        {
            Console.WriteLine("no active " + name + " with " + method);
            return;
        }
        UIAudio audio = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<UIAudio>()).FirstOrDefault(a => a != null);
        if (audio != null && audio != hit.c) audio.buttonClickSound();
        try { hit.m.Invoke(hit.c, null); }
        catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        Engine.EndFrame();
    }

    static void Touch(string name, string tag, int count)
    {
        GameObject g = Engine.Find(name, true);
        if (g == null)
        {
            Console.WriteLine("no active " + name);
            return;
        }
        foreach (GameObject other in Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).Take(count).ToList()) Engine.Touch(g, other);
    }

    static void Show(GameObject g, string indent)
    {
        Console.WriteLine(indent + g.name + (g.tag == "Untagged" ? "" : " [" + g.tag + "]") + (g.activeSelf ? "" : " (inactive)")
            + " at " + g.transform.position + " turned " + g.transform.rotation.eulerAngles + string.Concat(g.Components.Select(Describe)));
        foreach (Transform child in g.transform) Show(child.gameObject, indent + "  ");
    }

    static string Describe(Component c)
    {
        switch (c)
        {
            case Text t: return " text \"" + t.text + "\"";
            case Image i: return " sprite " + Name(i.sprite) + " fill " + i.fillAmount.ToString("F2", CultureInfo.InvariantCulture);
            case MeshRenderer r: return " texture " + Name(r.material.mainTexture) + " color " + r.material.color;
            case AutoCam a: return " target " + Name(a.target);
            case CarUserControl car: return " throttle " + car.throttle + " brake " + car.brake + " steer " + car.steer + " gear " + car.gear;
            case ReturnQuaternion q: return " start " + q.TargetRotation.eulerAngles;
            default: return "";
        }
    }

    static string Name(UnityEngine.Object o)
    {
        return o == null ? "none" : o.name;
    }
}
