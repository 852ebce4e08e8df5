/*
 * Keeps a list of listener delegates for each GameObject. On Send, it calls each listener on the
 * target that is an Action<T> for the event's compile-time type T. Because Action is
 * contravariant, a listener for a base event type also hears derived events. Sending to an object
 * that has no listeners does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Delivers events to the listeners of their type on the object they are sent to.
/// </summary>
public static class NEvent
{
    private static readonly Dictionary<GameObject, List<Delegate>> _listeners = new Dictionary<GameObject, List<Delegate>>();

    public static void AddListener<T>(GameObject target, Action<T> listener) where T : MiratraEvent
    {
        List<Delegate> list;
        if (!_listeners.TryGetValue(target, out list))
        {
            list = new List<Delegate>();
            _listeners[target] = list;
        }
        list.Add(listener);
    }

    public static void RemoveListener<T>(GameObject target, Action<T> listener) where T : MiratraEvent
    {
        List<Delegate> list;
        if (_listeners.TryGetValue(target, out list))
            list.Remove(listener);
    }

    public static void Send<T>(GameObject target, T e) where T : MiratraEvent
    {
        List<Delegate> list;
        if (!_listeners.TryGetValue(target, out list))
            return;
        // Copying the matching listeners first lets a listener add or remove listeners while the
        // event is being delivered.
        foreach (var listener in list.OfType<Action<T>>().ToArray())
            listener(e);
    }
}
