using UnityEngine;

/// <summary>
/// An enemy; EnemyDestroyEvent carries it.
/// </summary>
public class Enemy : MonoBehaviour
{
}
