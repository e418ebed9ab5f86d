using System.Collections.Generic;
using System.Linq;
using UnityEngine;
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

    /// <summary>Runs the commands and gives what they printed.</summary>
    protected string Run(params string[] commands)
    {
        output.Clear();
        foreach (var c in commands) Host.Execute(c);
        return string.Join("\n", output);
    }

    protected static GameObject Obj(string name) => Host.Find(name);
}
