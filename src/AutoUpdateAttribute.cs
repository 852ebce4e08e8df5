/*
 * Marker for properties that CheatPropertyUpdate polls every frame for value changes.
 */
using System;

[AttributeUsage(AttributeTargets.Property)]
public class AutoUpdateAttribute : Attribute
{
}
