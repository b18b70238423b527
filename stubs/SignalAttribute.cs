// Stand-in for the outside UI library's SignalAttribute, which marks a method a UI signal may call:
// not that library.
using System;

[AttributeUsage(AttributeTargets.Method)]
public class SignalAttribute : Attribute
{
}
