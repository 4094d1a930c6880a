/*
 * A pure data attribute with four settable options; it reads nothing and acts on nothing itself.
 * It may be applied to almost any target, repeated on one target, and is not inherited by derived
 * types.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
public sealed class ObfuscationAttribute : Attribute
{
	public bool ApplyToMembers
	{
		get
		{
			return this.m_applyToMembers;
		}
		set
		{
			this.m_applyToMembers = value;
		}
	}

	public bool Exclude
	{
		get
		{
			return this.m_exclude;
		}
		set
		{
			this.m_exclude = value;
		}
	}

	public string Feature
	{
		get
		{
			return this.m_feature;
		}
		set
		{
			this.m_feature = value;
		}
	}

	public bool StripAfterObfuscation
	{
		get
		{
			return this.m_strip;
		}
		set
		{
			this.m_strip = value;
		}
	}

	/// <summary>
	/// Three boolean options start as true, while Feature starts as null until a value is assigned.
	/// </summary>
	private bool m_applyToMembers = true;

	private bool m_exclude = true;

	private string m_feature;

	private bool m_strip = true;
}
