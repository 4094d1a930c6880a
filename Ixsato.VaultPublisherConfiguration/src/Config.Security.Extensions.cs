/*
 * Translates two security-related configuration enums to display text and back. It also maps the
 * Vault web service BehaviorAssignmentType from Autodesk.Connectivity.WebServices onto the local
 * BehaviorAssignmentTypes. Display text comes from resources or, for behavior assignments, from
 * the member names through nameof. Parsers compare text ordinal and case-insensitively against
 * GetDescription output and fall back to a fixed member when nothing matches, while GetDescription
 * throws for unlisted values.
 */
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.WebServices;
using System;

namespace Ixsato.VaultPublisherConfiguration;

public static partial class Extensions
{
    #region BehaviorAssignmentTypes

    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <param name="value">The behavior assignment types.</param>
    /// <returns></returns>
    /// <exception cref="System.ArgumentOutOfRangeException">value - null</exception>
    public static string GetDescription(this BehaviorAssignmentTypes value)
    {
        string result;

        switch (value)
        {
            case BehaviorAssignmentTypes.NA:
                result = Resources.NotAType;
                break;
            case BehaviorAssignmentTypes.Assignable:
                // nameof yields the identifier text, so Assignable, Default and Disabled display
                // as "Assignable", "Default" and "Disabled". Renaming a member therefore changes
                // both the shown text and what the parser accepts.
                result = nameof(BehaviorAssignmentTypes.Assignable);
                break;
            case BehaviorAssignmentTypes.Default:
                result = nameof(BehaviorAssignmentTypes.Default);
                break;
            case BehaviorAssignmentTypes.Disabled:
                result = nameof(BehaviorAssignmentTypes.Disabled);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        return result;
    }

    /// <summary>
    /// Converts to BehaviorAssignmentTypes.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public static BehaviorAssignmentTypes ToBehaviorAssignmentTypes(this string value)
    {
        // Unmatched text, including the NotAType string, stays NA.
        var result = BehaviorAssignmentTypes.NA;

        // With OrdinalIgnoreCase, "DISABLED" or "disabled" parses to Disabled. A null value throws
        // NullReferenceException at Equals.
        if (value.Equals(GetDescription(BehaviorAssignmentTypes.Assignable), StringComparison.OrdinalIgnoreCase))
        {
            result = BehaviorAssignmentTypes.Assignable;
        }
        else if (value.Equals(GetDescription(BehaviorAssignmentTypes.Default), StringComparison.OrdinalIgnoreCase))
        {
            result = BehaviorAssignmentTypes.Default;
        }
        else if (value.Equals(GetDescription(BehaviorAssignmentTypes.Disabled), StringComparison.OrdinalIgnoreCase))
        {
            result = BehaviorAssignmentTypes.Disabled;
        }

        return result;
    }

    /// <summary>
    /// Converts to BehaviorAssignmentTypes.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public static BehaviorAssignmentTypes ConvertToBehaviorAssignmentTypes(this BehaviorAssignmentType value)
    {
        // Maps by member rather than by numeric value, so the two enums need not share underlying
        // numbers. Any web service value without a case here gives NA instead of throwing, unlike
        // the GetDescription overloads.
        var result = BehaviorAssignmentTypes.NA;

        switch (value)
        {
            case BehaviorAssignmentType.Assignable:
                result = BehaviorAssignmentTypes.Assignable;
                break;
            case BehaviorAssignmentType.Default:
                result = BehaviorAssignmentTypes.Default;
                break;
            case BehaviorAssignmentType.Disabled:
                result = BehaviorAssignmentTypes.Disabled;
                break;
        }

        return result;
    }

    #endregion

    #region SynchronizationOrSetItemPermitionTypes

    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <param name="value">The synchronization type.</param>
    /// <returns></returns>
    /// <exception cref="System.ArgumentOutOfRangeException">value - null</exception>
    public static string GetDescription(this SynchronizationOrSetItemPermitionTypes value)
    {
        string result;

        switch (value)
        {
            case SynchronizationOrSetItemPermitionTypes.SynchronizationByCategoryLifecycleRevision:
                result = Resources.SynchronizationCategoryLifecycleAndRevision;
                break;
            case SynchronizationOrSetItemPermitionTypes.SetItemPermission:
                result = Resources.SetItemPermission;
                break;
            default:
                // Throws for any value other than the two listed; no NA member is handled for this
                // enum.
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        return result;
    }

    /// <summary>
    /// Converts to SynchronizationOrSetItemPermitionTypes.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public static SynchronizationOrSetItemPermitionTypes ToSynchronizationOrSetItemPermitionTypes(this string value)
    {
        // Only SetItemPermission is tested. Every other string, including the synchronization
        // description itself, unknown text and the empty string, yields
        // SynchronizationByCategoryLifecycleRevision. A null value throws at Equals.
        var result = SynchronizationOrSetItemPermitionTypes.SynchronizationByCategoryLifecycleRevision;

        if (value.Equals(GetDescription(SynchronizationOrSetItemPermitionTypes.SetItemPermission), StringComparison.OrdinalIgnoreCase))
        {
            result = SynchronizationOrSetItemPermitionTypes.SetItemPermission;
        }

        return result;
    }

    #endregion
}
