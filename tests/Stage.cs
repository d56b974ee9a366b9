using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the scene's part for the scripts under test, as the editor wires them: each public object
/// field left empty gets the scene's object of that name, made on first use with the components
/// that the scripts look up on it, and the player walks into triggers by contacts.
/// </summary>
static class Stage
{
    static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
    static StringWriter console;

    public static GameObject Player => Obj("Player", "Player");
    public static Game_Play Play => UnityEngine.Object.FindObjectOfType<Game_Play>();
    public static bool Cleared => PlayerPrefs.GetInt(SceneManager.GetActiveScene().name) == 1;
    public static int Scene => SceneManager.GetActiveScene().buildIndex;
    public static string Output => console.ToString();

    /// <summary>Starts a run on a build list "Menu", "Level_1" to "Level_14" at that build index.</summary>
    public static void Open(int buildIndex)
    {
        made.Clear();
        Engine.Start(Enumerable.Range(0, 15).Select(i => (i == 0 ? "Menu" : "Level_" + i, (Action)null)).ToArray());
        SceneManager.LoadScene(buildIndex);
        Engine.Step(0);
        Console.SetOut(console = new StringWriter());
    }

    /// <summary>A level scene with its Game_Play and the player carrying T.</summary>
    public static T Level<T>(int buildIndex) where T : MonoBehaviour, new()
    {
        Open(buildIndex);
        Add<Game_Play>(Obj("Game_Play"));
        return Add<T>();
    }

    public static GameObject Obj(string name, string tag = null)
    {
        if (!made.TryGetValue(name, out var go))
        {
            go = made[name] = new GameObject(name);
            go.AddComponent<Animation>();
            go.AddComponent<AudioSource>();
            go.AddComponent<BoxCollider>();
            go.AddComponent<bl_MiniMapItem>();
        }
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>Adds T to the object (the player by default) and wires its empty fields.</summary>
    public static T Add<T>(GameObject go = null) where T : MonoBehaviour, new()
    {
        var script = (go ?? Player).AddComponent<T>();
        foreach (var field in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
        {
            var type = field.FieldType;
            object value = type == typeof(GameObject) ? Obj(field.Name)
                : type == typeof(Image) ? Obj(field.Name).AddComponent<Image>()
                : type == typeof(AudioClip) ? new AudioClip { name = field.Name }
                : type == typeof(AnimationClip) ? new AnimationClip { name = field.Name }
                : type == typeof(GameObject[]) ? Enumerable.Range(0, 14).Select(i => Obj(field.Name + i)).ToArray()
                : type == typeof(Button[]) ? Enumerable.Range(0, 14).Select(i => Obj(field.Name + i).AddComponent<Button>()).ToArray()
                : null;
            if (value is AnimationClip clip) script.GetComponent<Animation>().AddClip(clip, clip.name);
            if (value != null) field.SetValue(script, value);
        }
        return script;
    }

    public static MonoBehaviour Add(Type script) =>
        (MonoBehaviour)typeof(Stage).GetMethods().Single(m => m.IsGenericMethod && m.Name == nameof(Add))
            .MakeGenericMethod(script).Invoke(null, new object[] { null });

    public static void Frame() => Engine.Step(Engine.FrameSeconds);

    public static void Run(float seconds) => Engine.Run(seconds);

    public static void Enter(GameObject trigger)
    {
        Engine.BeginContact(Player, trigger);
        Frame();
    }

    public static void Leave(GameObject trigger)
    {
        Engine.EndContact(Player, trigger);
        Frame();
    }

    public static void Tag(GameObject[] triggers, string tag)
    {
        for (int i = 0; i < triggers.Length; i++) triggers[i].tag = i == 0 ? tag : tag + (i + 1);
    }
}
