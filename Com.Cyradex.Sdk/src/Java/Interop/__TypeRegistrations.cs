/*
 * Registers package lists with TypeManager (both arrays are empty here) and offers Lookup, which
 * maps a Java type name through a mapping table to a managed Type.
 */
#nullable disable
using System.Diagnostics.CodeAnalysis;

namespace Java.Interop {

	class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
				new string[]{
				},
				new global::System.Converter<string, global::System.Type>[]{
				}
);
		}

		[global::System.Diagnostics.CodeAnalysis.UnconditionalSuppressMessage ("Trimming", "IL2057")]
		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			string refType   = TypeManager.LookupTypeMapping (mappings, javaType);
			// A name with no mapping gives null; otherwise Type.GetType resolves the mapped
			// managed name.
			return refType == null ? null : global::System.Type.GetType (refType);
		}
	}
}
