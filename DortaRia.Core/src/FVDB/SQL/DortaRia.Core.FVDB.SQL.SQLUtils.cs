using System;

namespace DortaRia.Core.FVDB.SQL
{
    /// <summary>
    /// Enum, welcher Operanden bei der Bedingung in einem SELECT Befehl, verwendet werden soll.
    /// </summary>
    public enum Op
    {
        /// <summary>
        /// Gleich
        /// </summary>
        Equal,

        /// <summary>
        /// kleiner als
        /// </summary>
        Smaller,

        /// <summary>
        /// größer als
        /// </summary>
        Greater,

        /// <summary>
        /// kleiner oder gleich
        /// </summary>
        SmallerOrEqual,

        /// <summary>
        /// größer oder gleich
        /// </summary>
        GreaterOrEqual,

        /// <summary>
        /// zB.: .... WHERE SPALTE LIKE "HALLO%"
        /// </summary>
        Like,

        /// <summary>
        /// Ungleich
        /// </summary>
        NotEqual
    }

    /// <summary>
    /// Enum für den Join Typ in einem Sql Statement.
    /// </summary>
    public enum Join
    {
        /// <summary>
        /// INNER JOIN
        /// </summary>
        Inner,

        /// <summary>
        /// LEFT OUTER JOIN
        /// </summary>
        LeftOuter,

        /// <summary>
        /// RIGHT OUTER JOIN
        /// </summary>
        RightOuter,

        /// <summary>
        /// OUTER JOIN
        /// </summary>
        Outer
    }
}
