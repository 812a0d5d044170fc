// The host's commands: each typed line becomes input for the scripts, then frames run.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    // A new engine on this save folder, at scene 0.
    public static void Start(string saveDir)
    {
        Directory.CreateDirectory(saveDir);
        Engine.Reset();
        Application.persistentDataPath = saveDir;
        Scenes.Register();
        Application.LoadLevel(0);
        Engine.Frame();
        Engine.Frame();
        Console.WriteLine("scene " + Application.loadedLevelName);
    }

    public static void Command(string line)
    {
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        string scene = Application.loadedLevelName;
        switch (w[0] + "/" + (w.Length - 1))
        {
            case "click/1": Click(w[1]); break;
            case "key/1": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
            case "drag/1": Drag(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
            case "touch/2": Contact(w[1], w[2], true); break;
            case "leave/2": Contact(w[1], w[2], false); break;
            case "wait/1": Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
            case "show/0": Show(); break;
            default:
                Console.WriteLine("commands: click NAME, key A|D|Space, drag DX, touch A B, leave A B, wait SECONDS, show");
                break;
        }
        if (Application.loadedLevelName != scene) Console.WriteLine("scene " + Application.loadedLevelName);
    }

    // Presses the button of that name if it is shown.
    public static void Click(string name)
    {
        GameObject found = null;
        foreach (GameObject go in Engine.Objects())
            if (go.name == name && go.GetComponent<Button>() != null && (found == null || go.activeInHierarchy)) found = go;
        if (found == null) Console.WriteLine("no button " + name);
        else if (!found.activeInHierarchy) Console.WriteLine(name + " is hidden");
        else found.GetComponent<Button>().onClick();
        Engine.Frame();
    }

    // A one-finger drag of dx pixels over five frames, then the finger lifts.
    public static void Drag(float dx)
    {
        Vector2 pos = new Vector2(500, 300);
        Engine.SetTouch(TouchPhase.Began, pos);
        Engine.Frame();
        for (int i = 0; i < 5; i++)
        {
            pos.x += dx / 5;
            Engine.SetTouch(TouchPhase.Moved, pos);
            Engine.Frame();
        }
        Engine.LiftTouch();
        Engine.Frame();
    }

    public static void Contact(string a, string b, bool begin)
    {
        GameObject ga = GameObject.Find(a), gb = GameObject.Find(b);
        if (ga == null || gb == null) Console.WriteLine("not found: " + (ga == null ? a : b));
        else Engine.Contact(ga, gb, begin);
        Engine.Frame();
    }

    public static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevelName);
        foreach (GameObject go in Engine.Objects())
        {
            if (!go.activeInHierarchy) continue;
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
            string line = path + " " + go.transform.position;
            Text text = go.GetComponent<Text>();
            Slider slider = go.GetComponent<Slider>();
            if (text != null) line += " \"" + text.text + "\"";
            if (slider != null) line += " " + slider.value + "/" + slider.maxValue;
            if (go.GetComponent<Button>() != null) line += " [button]";
            Console.WriteLine(line);
        }
    }
}
