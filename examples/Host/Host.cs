// The host: does the engine's part for the game's scripts. It registers the scenes and prefabs,
// starts on the MainMenu scene, runs frames and hands the scripts the player's input, one command a
// line. No game logic lives here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static partial class Host
{
    /// <summary>Set when the Exit scene loads: the host ends.</summary>
    public static bool Exited { get; private set; }

    /// <summary>
    /// Starts afresh on the MainMenu scene, with the saved preferences in that file (none: memory
    /// only, or those already set when keepPrefs).
    /// </summary>
    public static void Start(string prefsFile, bool keepPrefs = false)
    {
        Engine.Reset();
        Exited = false;
        if (!keepPrefs) PlayerPrefs.UseFile(prefsFile);
        foreach (var axis in new[] { "HorizontalMove", "VerticalMove", "HorizontalDir", "VerticalDir" })
            CrossPlatformInputManager.SetAxis(axis, 0);
        GeneralVars.Load();
        SceneManager.Register("MainMenu", MainMenu);
        SceneManager.Register("Exit", () => { Exited = true; });
        RegisterLevels();
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
    }

    /// <summary>Runs one command; false once the host has ended.</summary>
    public static bool Execute(string line)
    {
        string[] p = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0 || p[0].StartsWith("#")) return !Exited;
        switch (p[0])
        {
            case "click": Click(Need(p, 1), p.Length > 2 ? p[2] : null, p.Length > 3 ? string.Join(" ", p.Skip(3)) : null); break;
            case "set": SetValue(Need(p, 1), Need(p, 2)); break;
            case "press": Pointer(Need(p, 1), true); break;
            case "release": Pointer(Need(p, 1), false); break;
            case "axis": CrossPlatformInputManager.SetAxis(Need(p, 1), Number(Need(p, 2))); break;
            case "wait": Engine.Run(Number(Need(p, 1))); break;
            case "screen": Screen(); break;
            case "world": World(); break;
            default: Engine.Log("unknown command: " + p[0]); break;
        }
        return !Exited;
    }

    static string Need(string[] p, int i) => i < p.Length ? p[i] : throw new ArgumentException("missing argument for " + p[0]);
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>The active object of that name.</summary>
    public static GameObject Find(string name) =>
        Engine.AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy)
        ?? throw new ArgumentException("no active object named " + name);

    /// <summary>
    /// A button press: the public method of a script on that active object, or, with no method, the
    /// handlers the scene wires to its Button.
    /// </summary>
    static void Click(string name, string method, string arg)
    {
        GameObject go = Find(name);
        if (method == null)
        {
            Button b = go.GetComponent<Button>() ?? throw new ArgumentException(name + " is not a button");
            if (b.interactable) b.onClick.Invoke();
            return;
        }
        foreach (var mb in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = mb.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            object[] args = arg == null ? new object[0]
                : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Engine.Fault(e.InnerException); }
            return;
        }
        throw new ArgumentException(name + " has no method " + method);
    }

    /// <summary>A slider or toggle moved: its wired handler runs.</summary>
    static void SetValue(string name, string value)
    {
        GameObject go = Find(name);
        if (go.GetComponent<Slider>() is Slider s) s.value = Number(value);
        else if (go.GetComponent<Toggle>() is Toggle t) t.isOn = value == "on" || value == "true" || value == "1";
        else throw new ArgumentException(name + " is neither a slider nor a toggle");
    }

    static void Pointer(string name, bool down)
    {
        foreach (var c in Find(name).GetComponents<Component>())
        {
            if (down && c is IPointerDownHandler d) d.OnPointerDown(new PointerEventData());
            if (!down && c is IPointerUpHandler u) u.OnPointerUp(new PointerEventData());
        }
    }

    /// <summary>The active UI: texts, sliders, toggles, buttons, images and panels.</summary>
    static void Screen()
    {
        foreach (var g in Engine.AllObjects().Where(g => g.activeInHierarchy))
        {
            var parts = new List<string>();
            if (g.GetComponent<CanvasGroup>() is CanvasGroup cg) parts.Add("panel, taps " + (cg.blocksRaycasts ? "on" : "off"));
            if (g.GetComponent<Text>() is Text t) parts.Add("text \"" + t.text + "\" " + t.color);
            if (g.GetComponent<Slider>() is Slider s) parts.Add("slider " + s.value.ToString("0.##", CultureInfo.InvariantCulture));
            if (g.GetComponent<Toggle>() is Toggle tg) parts.Add("toggle " + (tg.isOn ? "on" : "off"));
            if (g.GetComponent<Button>() is Button b) parts.Add("button " + (b.interactable ? "" : "disabled ") + b.colors.normalColor);
            if (g.GetComponent<Image>() is Image i)
                parts.Add("image " + (i.sprite ? i.sprite.name : "-") + " " + i.color + (i.fillAmount < 1 ? " fill " + i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : ""));
            if (parts.Count > 0) Engine.Log("  " + g.name + ": " + string.Join(", ", parts));
        }
    }

    /// <summary>The active tagged objects with their positions, and the hero's health.</summary>
    static void World()
    {
        foreach (var g in Engine.AllObjects().Where(g => g.activeInHierarchy && g.tag != "Untagged"))
            Engine.Log("  " + g.name + " [" + g.tag + "] at " + g.transform.position);
        if (PlayerMovement.pj0) Engine.Log("  hero health " + PlayerMovement.pj0.health.ToString("0.##", CultureInfo.InvariantCulture));
    }

    // ---------- building blocks for scenes and prefabs ----------

    /// <summary>A new object, under that parent, with the given tag and layer.</summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null, int layer = 0, bool active = true)
    {
        var g = new GameObject(name) { layer = layer };
        if (tag != null) g.tag = tag;
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    /// <summary>A script or component with its fields set by the given action; clips, sprites and meshes it lacks are named after their fields.</summary>
    static T Add<T>(GameObject g, Action<T> set = null) where T : Component, new()
    {
        T c = g.AddComponent<T>();
        set?.Invoke(c);
        if (c is MonoBehaviour) Assets(c);
        return c;
    }

    static readonly Type[] assetTypes = { typeof(AudioClip), typeof(Sprite), typeof(Mesh), typeof(RuntimeAnimatorController) };

    static void Assets(object script)
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (assetTypes.Contains(f.FieldType) && f.GetValue(script) == null)
                f.SetValue(script, Asset(f.FieldType, f.Name));
            else if (f.FieldType.IsArray && assetTypes.Contains(f.FieldType.GetElementType()) && f.GetValue(script) is Array a)
                for (int i = 0; i < a.Length; i++)
                    if (a.GetValue(i) == null) a.SetValue(Asset(f.FieldType.GetElementType(), f.Name + i), i);
        }
    }

    static object Asset(Type t, string name)
    {
        var o = (UnityEngine.Object)Activator.CreateInstance(t);
        o.name = name;
        return o;
    }

    static BoxCollider Box(GameObject g, float sx, float sy, float sz, bool trigger = true, float cy = 0) =>
        Add<BoxCollider>(g, c => { c.size = new Vector3(sx, sy, sz); c.isTrigger = trigger; c.center = new Vector3(0, cy, 0); });

    static Text Label(string name, GameObject parent, string text = "") => Add<Text>(Obj(name, parent), t => t.text = text);

    static GameObject Picture(string name, GameObject parent) => Add<Image>(Obj(name, parent)).gameObject;

    static Slider SliderObj(string name, GameObject parent, Action onChange, float min = 0, float max = 1)
    {
        var s = Add<Slider>(Obj(name, parent), x => { x.minValue = min; x.maxValue = max; });
        s.onValueChanged.AddListener(v => onChange());
        return s;
    }

    static Button ButtonObj(string name, GameObject parent, Action onClick = null)
    {
        var b = Add<Button>(Obj(name, parent));
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }
}
