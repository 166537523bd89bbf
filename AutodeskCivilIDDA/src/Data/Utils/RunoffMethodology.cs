/*
 * Holds the runoff calculation state together with its inflows as a mutable record whose
 * properties read and write private fields.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.Data.Utils;

/// <summary>
/// Represents the runoff methodology state and its inflows.
/// </summary>
public record RunoffMethodology
{
    /// <summary>
    /// Gets or sets the state.
    /// </summary>
    public RunoffStateEnum state { get => _state; set => _state = value; }
    /// <summary>
    /// Gets or sets the inflows.
    /// </summary>
    public ICollection<InflowRunoffData> inflows { get => _inflows; set => _inflows = value; }

    /// <summary>
    /// Starts at the enum's zero value until set.
    /// </summary>
    private RunoffStateEnum _state;
    /// <summary>
    /// Starts as an empty list so a new instance never exposes a null collection; record equality
    /// compares this reference, not the items.
    /// </summary>
    private ICollection<InflowRunoffData> _inflows = new List<InflowRunoffData>();
}
