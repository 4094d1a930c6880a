/*
 * Declares an attribute that may be applied repeatedly to nearly any target; its four properties
 * accept assignments but discard them and report fixed values.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
public sealed class ObfuscationAttribute : Attribute
{
    private bool m_applyToMembers;
    private bool m_exclude;
    private string m_feature;
    private bool m_strip;

    /// <summary>
    /// Reads give true whatever a usage assigns.
    /// </summary>
    public bool ApplyToMembers
    {
        get => true;
        set { }
    }

    public bool Exclude
    {
        get => true;
        set { }
    }

    /// <summary>
    /// Always reads as null, so no feature name is ever reported.
    /// </summary>
    public string? Feature
    {
        get => null;
        set { }
    }

    public bool StripAfterObfuscation
    {
        get => true;
        set { }
    }
}
