// Stand-in for the vault application framework's common helpers (not to be had here): the one
// extension that the calendar calls.
using CyviRelAPI;

namespace CyviRel.VAF.Common;

public static class TypedValueExtensions
{
    /// <summary>The id of a lookup value.</summary>
    public static int GetLookupID(this TypedValue value) => value.GetValueAsLookup().Item;
}
