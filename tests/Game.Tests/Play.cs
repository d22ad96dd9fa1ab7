/*
 * Boot gives each test a fresh game: it resets the engine scene, clears the static instance of
 * every SingletonNoMono subclass in the game assembly by reflection, points saves at a new
 * temporary folder unless one is given, adds GameInterface and steps one frame. The other helpers
 * act on the scene through Engine.Find and read the player's props. Parallel runs are turned off
 * since every test shares this static state.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots the game as the host does, in a fresh scene with its own save folder, and plays it.</summary>
public static class Play
{
    public const float Frame = 1f / 30f;

    public static void Boot(string scene = "MainMenu", string saveDir = null)
    {
        Engine.Reset(scene);
        foreach (Type t in typeof(GameInterface).Assembly.GetTypes())
        {
            Type b = t.BaseType;
            if (b != null && b.IsGenericType && b.GetGenericTypeDefinition() == typeof(SingletonNoMono<>))
            {
                // The field is looked up on each closed generic base, so each subclass's own
                // instance is cleared.
                b.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }
        Application.persistentDataPath = saveDir ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        new GameObject("GameInterface").AddComponent<GameInterface>();
        Engine.Step(Frame);
    }

    public static void Click(string path)
    {
        Assert.True(Engine.Click(path), "not shown: " + path);
        Engine.Step(Frame);
    }

    public static bool Shown(string path)
    {
        return Engine.Find(path) != null;
    }

    public static string Text(string path)
    {
        return Engine.Find(path).GetComponent<Text>().text;
    }

    public static string Sprite(string path)
    {
        Image image = Engine.Find(path).GetComponent<Image>();
        // overrideSprite wins over sprite when set.
        return (image.overrideSprite ?? image.sprite).name;
    }

    public static SystemCaller Settings
    {
        get { return SingletonNoMono<SystemCaller>.Instance; }
    }

    public static PlayerData Player
    {
        get { return DataCenter.Instance.PlayerData; }
    }

    public static int Prop(int id)
    {
        int amount;
        // On a miss TryGetValue leaves amount at 0.
        Player.Props.TryGetValue(id, out amount);
        return amount;
    }
}
