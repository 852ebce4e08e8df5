using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the shared state before each test.
/// </summary>
public class SceneTest
{
    public SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Debug.isDebugBuild = true;
        AdvertisingManager.Instance.IsDisabled = false;
        Game.Player.Ship = null;
    }

    /// <summary>
    /// Adds T to a new object, fields (name, value, …) set before it wakes, as a prefab would.
    /// </summary>
    protected static T Create<T>(params object[] fields) where T : Component
    {
        var gameObject = new GameObject(typeof(T).Name);
        gameObject.SetActive(false);
        var component = gameObject.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            var field = typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            field.SetValue(component, field.FieldType.IsEnum ? Enum.ToObject(field.FieldType, fields[i + 1]) : fields[i + 1]);
        }
        gameObject.SetActive(true);
        return component;
    }

    protected static Ship CreateShip()
    {
        var ship = Create<Health>("Max", 3).gameObject.AddComponent<Ship>();
        ship.gameObject.AddComponent<DestroyOnOutOfHealth>();
        return ship;
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }
}
