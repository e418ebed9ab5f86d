using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and GeneralVars are shared static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host with the given saved values and runs commands as a player types them.</summary>
public abstract class Play
{
    protected readonly List<string> output = new List<string>();

    protected Play() => Engine.Output = output.Add;

    /// <summary>A fresh start on the main menu; the pairs are saved values (int, float or string).</summary>
    protected void Start(params (string key, object value)[] saved)
    {
        Random.InitState(1);
        PlayerPrefs.UseFile(null);
        foreach (var (key, value) in saved)
        {
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else if (value is float f) PlayerPrefs.SetFloat(key, f);
            else PlayerPrefs.SetString(key, (string)value);
        }
        Host.Start(null, keepPrefs: true);
    }

    /// <summary>A start with a language and that hero saved, on the home panel.</summary>
    protected void StartHome(string hero = "POMY", params (string key, object value)[] saved) =>
        Start(new (string, object)[] { ("sLanguage", 1), ("sPersonaje", hero) }.Concat(saved).ToArray());

    /// <summary>Runs the commands and gives what they printed.</summary>
    protected string Run(params string[] commands)
    {
        output.Clear();
        foreach (var c in commands) Host.Execute(c);
        Assert.DoesNotContain(output, l => l.StartsWith("exception:"));
        return string.Join("\n", output);
    }

    /// <summary>A start on the home panel with that hero, then into the first level.</summary>
    protected void EnterLevel(string hero = "POMY", params (string key, object value)[] saved)
    {
        StartHome(hero, saved);
        PlayFirstLevel();
    }

    /// <summary>From the main menu through the level select into the first level, its transition over.</summary>
    protected void PlayFirstLevel() =>
        Run("wait 0.2", "click Menu SelectLevel", "wait 0.2", "click Levels PlayGame 0", "wait 1.1", "wait 0.6");

    protected static PlayerMovement Hero => PlayerMovement.pj0;

    /// <summary>Puts the hero there, as if it had walked.</summary>
    protected static void Teleport(float x, float z) => Hero.thisT.position = new Vector3(x, 0, z);

    protected static T Get<T>(string name) where T : class => Obj(name).GetComponent<T>();

    protected static GameObject Obj(string name) => Host.Find(name);
    protected static bool Shown(string name) => Engine.AllObjects().Any(g => g.name == name && g.activeInHierarchy);
    protected static string[] Children(string name) => Engine.AllObjects().Where(g => g.transform.parent == Obj(name).transform).Select(g => g.name).ToArray();
    protected static int Count(string name) => Engine.AllObjects().Count(g => g.name == name);
    protected static string TextOf(string name) => Obj(name).GetComponent<Text>().text;
}
