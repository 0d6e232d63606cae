using System;
namespace DortaRia.Core.DB;

/// <summary>
///     When applied to a symbol usage
///     or a symbol declaration as annotation provides code analysis engine with a source code context
///     where the symbol is implicitly used, even if no explicit usage detected.
///     As example, symbol may be used in a string literal containing a code expression,
///     which would be evaluated by an external framework (e.g. ASP.NET MVC routing).
/// </summary>
[Flags]
public enum ImplicitUseKindFlags
{
    /// <summary>Only entity marked with attribute considered used.</summary>
    Default = Access | Assign | Instantiated,
    /// <summary>Indicates implicit access to a member.</summary>
    Access = 0x1,
    /// <summary>
    ///     Indicates implicit assignment to a member.
    /// </summary>
    Assign = 0x2,
    /// <summary>
    ///     Indicates implicit instantiation of a type.
    /// </summary>
    Instantiated = 0x4
}
