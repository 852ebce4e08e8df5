// Stand-in for iTween, a tweening plug-in (not had here): only the editor's path drawing that the
// scripts call, written to the console.
using System;
using System.Linq;
using UnityEngine;

public class iTween
{
    public static void DrawPathGizmos(Transform[] path)
    {
        Console.WriteLine("Path: " + string.Join(" ", path.Select(t => t.position)));
    }
}
