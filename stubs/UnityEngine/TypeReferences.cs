// Stand-in for the TypeReferences package (Rotorz ClassTypeReference).
using System;

namespace TypeReferences {
    public sealed class ClassTypeReference {
        public ClassTypeReference(Type type) { Type = type; }
        public Type Type { get; }
        public static implicit operator Type(ClassTypeReference typeReference) { return typeReference.Type; }
    }

    public sealed class ClassExtendsAttribute : Attribute {
        /// <summary>
        /// The base type is dropped here; the package uses it to limit the types its inspector
        /// offers.
        /// </summary>
        public ClassExtendsAttribute(Type baseType) { }
    }
}
