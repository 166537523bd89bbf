/*
 * Turns a loosely typed attribute map into separate dictionaries for strings, ints, longs, bools
 * and doubles, then copies them onto an AdpWaypoint named with a "CIV3D.DA." prefix and calls
 * reached on it. The sorting into types happens once, when a DrainageWaypoint is constructed.
 * Reached then adds the groups in a fixed order: strings, doubles, ints, bools, then longs. Values
 * of any other runtime type are dropped without notice.
 */
namespace Autodesk.Civil.IDDA.Client.AdpUtils;

using Autodesk.Civil.Internal;
using System.Collections.Generic;

internal sealed class TypedAttributes
{
    public required IReadOnlyDictionary<string, string> Strings { get; init; }
    public required IReadOnlyDictionary<string, int> Ints { get; init; }
    public required IReadOnlyDictionary<string, long> Longs { get; init; }
    public required IReadOnlyDictionary<string, bool> Bools { get; init; }
    public required IReadOnlyDictionary<string, double> Doubles { get; init; }

    public static TypedAttributes ToTypedAttributes(Dictionary<string, object> attributes)
    {
        return new TypedAttributes
        {
            Strings = FromDict<string>(attributes),
            Ints = FromDict<int>(attributes),
            Longs = FromDict<long>(attributes),
            Bools = FromDict<bool>(attributes),
            Doubles = FromDict<double>(attributes),
        };
    }

    /// <summary>
    /// Keeps only entries whose boxed value is exactly of type T. A boxed int 5 lands in Ints only,
    /// not in Longs or Doubles, and a boxed 5L lands in Longs only. The source keys are unique, so
    /// Add cannot meet a duplicate.
    /// </summary>
    internal static IReadOnlyDictionary<string, T> FromDict<T>(Dictionary<string, object> src)
    {
        var stringValues = new Dictionary<string, T>();

        if (src.Count == 0)
        {
            return stringValues;
        }

        foreach (var (k, v) in src)
        {
            if (v is T value)
            {
                stringValues.Add(k, value);
            }
        }

        return stringValues;
    }

}




public class DrainageWaypoint(Dictionary<string, object> attributes, string scopedWayPoint) : IWaypoint
{
    /// <summary>
    /// Values are copied into new dictionaries here, so later changes to the caller's dictionary do
    /// not reach this waypoint.
    /// </summary>
    TypedAttributes Attributes { get; init; } = TypedAttributes.ToTypedAttributes(attributes);
    public string ScopedWayPoint { get; init; } = scopedWayPoint;


    /// <summary>
    /// The AdpWaypoint is disposed by the using declaration once this method returns, after reached
    /// has been called.
    /// </summary>
    public void Reached()
    {
        using AdpWaypoint awp = new AdpWaypoint($"CIV3D.DA.{ScopedWayPoint}");

        foreach (var (k, v) in Attributes.Strings)
        {
            awp.addAttribute(k, v);
        }
        foreach (var (k, v) in Attributes.Doubles)
        {
            awp.addAttribute(k, v);
        }
        foreach (var (k, v) in Attributes.Ints)
        {
            awp.addAttribute(k, v);
        }
        foreach (var (k, v) in Attributes.Bools)
        {
            awp.addAttribute(k, v);
        }
        foreach (var (k, v) in Attributes.Longs)
        {
            // Longs that fit in an int are sent as int, and the rest are sent as double. For
            // example, 3_000_000_000 is sent as 3.0e9, and values beyond 2^53 can lose precision.
            if (v >= int.MinValue && v <= int.MaxValue)
            {
                awp.addAttribute(k, (int)v);
            }
            else
            {
                awp.addAttribute(k, (double)v);
            }
        }

        awp.reached();
    }
}
