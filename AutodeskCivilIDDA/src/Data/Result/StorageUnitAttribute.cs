/*
 * Marks a single property with the name of the unit its stored value is in; the attribute is
 * neither inherited nor repeatable.
 */
namespace Autodesk.Civil.IDDA.Data.Result;

[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
internal sealed class StorageUnitAttribute : Attribute
{
    public string Unit { get; }

    public StorageUnitAttribute(string unit)
    {
        Unit = unit;
    }
}
