// Drives the game as the host joins it: the host's scene builders, its typed commands and frames.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>Clears the scripts' statics and the saved prefs, seeds Random and loads a scene.</summary>
    public static void Start(int scene, int highScore = -1)
    {
        foreach (var field in typeof(GameManagerScript).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!field.IsLiteral && !field.IsInitOnly)
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        PlayerPrefs.DeleteAll();
        if (highScore >= 0)
            PlayerPrefs.SetInt("HighScore", highScore);
        UnityEngine.Random.InitState(1);
        Program.Start(scene);
    }

    /// <summary>From the garage onto the road with the car n steps back from the Taxi.</summary>
    public static void Road(int previous = 0)
    {
        Start(1, highScore: 1000);
        for (int i = 0; i < previous; i++)
            Do("click Previous");
        Do("click Select");
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Program.Command(command);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public static string Printed(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { Do(commands); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static string Text(string name) => Find(name).GetComponent<TMP_Text>().text;

    public static PlayerController Player => GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();

    /// <summary>Puts a copy of one of the road's own prefabs dx ahead of the player, in the lane at y.</summary>
    public static GameObject Put(string prefab, float dx, float y = -7.1f, int index = 0)
    {
        var creater = Find("CreaterManager").GetComponent<CreaterManagerScript>();
        var value = typeof(CreaterManagerScript).GetField(prefab, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(creater);
        var original = value as GameObject ?? ((GameObject[])value)[index];
        return UnityEngine.Object.Instantiate(original, new Vector3(Player.transform.position.x + dx, y, 0), Quaternion.identity);
    }

    /// <summary>Drives into a trap that stands in the player's lane; returns what that printed.</summary>
    public static string Crash()
    {
        Put("Obstacles", 4, index: 8);
        return Printed("wait 0.2");
    }
}
