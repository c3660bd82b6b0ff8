// Stand-in for the type-equivalence marker (System.Runtime.InteropServices.TypeIdentifier) on the Redemption
// the PST writer's declarations (RDOObjectsEnums.cs), which were copied from an embedded interop assembly. There
// is no Redemption interop assembly here for them to be equivalent to: in this stand-in they are the
// Redemption types themselves, so within namespace Redemption the marker is a plain attribute.
using System;

namespace Redemption
{
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class TypeIdentifierAttribute : Attribute
    {
        public TypeIdentifierAttribute() { }

        /// <summary>
        /// Both arguments are dropped; the framework's attribute keeps them as Scope and
        /// Identifier.
        /// </summary>
        public TypeIdentifierAttribute(string p_strScope, string p_strIdentifier) { }
    }
}
