/*
 * Watches every property in this assembly marked AutoUpdate and, in development builds, notifies
 * SROptions.Current when a value changes. Start finds the properties by reflection and starts one
 * coroutine for each. Each coroutine reads its value through SROptions.Current every frame and
 * calls OnPropertyChanged with the property name when the value differs. Init creates the
 * singleton at load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class CheatPropertyUpdate : Singleton<CheatPropertyUpdate>
{
    protected CheatPropertyUpdate()
    {
    }

    private void Start()
    {
        var assembly = Assembly.GetAssembly(typeof(CheatPropertyUpdate));
        var listProperty = assembly.GetTypes().
            SelectMany( t => t.GetProperties()).
            Where(m => m.GetCustomAttributes(typeof(AutoUpdateAttribute), false).Length > 0).
            ToArray();

        foreach (var property in listProperty)
        {
            CheckProperty(() =>
            {
                return property.GetValue(SROptions.Current, null);
            },
            property.Name);
        }
    }

    private void CheckProperty(Func<object> propertyGetter, string propertyName)
    {
        StartCoroutine(CheckPropertyCoroutine(propertyGetter, propertyName));
    }

    private IEnumerator CheckPropertyCoroutine(Func<object> propertyGetter, string propertyName)
    {
        // Outside development builds the coroutine ends at once, so no property is watched.
        if (Game.DevelopementBuild)
        {
            object oldValue = propertyGetter();

            while (true)
            {
                // object.Equals compares boxed values by value, so 100 coins read again as 100
                // counts as no change.
                if (!object.Equals(oldValue, propertyGetter()))
                {
                    oldValue = propertyGetter();
                    SROptions.Current.OnPropertyChanged(propertyName);
                }
                // Waits one frame between checks, so a change is reported at most once per frame.
                yield return null;
            }
        }
    }

    [RuntimeInitializeOnLoadMethod]
    public static void Init()
    {
        CreateInstance();
    }
}
