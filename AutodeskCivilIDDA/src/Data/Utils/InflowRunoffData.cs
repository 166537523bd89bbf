/*
 * Describes one inflow by identifier, display name and runoff method, all strings that object
 * initializers must set because the properties are required.
 */
using Newtonsoft.Json;

namespace Autodesk.Civil.IDDA.Data.Utils;

/// <summary>
/// Represents the runoff data of an inflow.
/// </summary>
public record InflowRunoffData
{
    /// <summary>
    /// Gets or sets the id.
    /// </summary>
    public required string id { get => _id; set => _id = value; }
    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    public required string name { get => _name
; set => _name = value; }
    /// <summary>
    /// Gets or sets the RunoffMethod
    /// </summary>
    public required string runoffMethod { get => _runoffMethod; set => _runoffMethod = value; }

    /// <summary>
    /// Record equality compares these three fields, so instances with equal strings are equal.
    /// </summary>
    private string _id;
    private string _name;
    /// <summary>
    /// Free text; nothing here limits it to known method names.
    /// </summary>
    private string _runoffMethod;
}
