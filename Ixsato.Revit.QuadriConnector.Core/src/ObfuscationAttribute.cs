/*
 * Declares a metadata attribute with four plain settings, each property reading and writing its
 * own backing field without checks.
 */
using System;

/// <summary>
/// It can be applied more than once to the same target, and derived types and overriding members do
/// not inherit it.
/// </summary>
[AttributeUsage (AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
public sealed class ObfuscationAttribute : Attribute
{
  private bool m_applyToMembers = true;
  private bool m_exclude = true;
  /// <summary>
  /// Feature has no initializer, so it is null until assigned; the three boolean flags start true.
  /// </summary>
  private string m_feature;
  private bool m_strip = true;

  public bool ApplyToMembers
  {
    get => this.m_applyToMembers;
    set => this.m_applyToMembers = value;
  }

  public bool Exclude
  {
    get => this.m_exclude;
    set => this.m_exclude = value;
  }

  public string Feature
  {
    get => this.m_feature;
    set => this.m_feature = value;
  }

  public bool StripAfterObfuscation
  {
    get => this.m_strip;
    set => this.m_strip = value;
  }
}
