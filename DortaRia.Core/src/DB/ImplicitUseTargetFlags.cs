using System;
namespace DortaRia.Core.DB;

/// <summary>
///     Allows to set several <see cref="ImplicitUseKindFlags" /> for an attribute.
/// </summary>
[Flags]
public enum ImplicitUseTargetFlags
{
    /// <summary>
    /// Default equals Itself (1); WithMembers is Itself | Members, giving 3.
    /// </summary>
    Default = Itself,
    Itself = 1,
    Members = 2,
    WithMembers = Itself | Members
}
