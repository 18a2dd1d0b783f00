// Stand-in for the TypeReferences package (Rotorz ClassTypeReference).
using System;

namespace TypeReferences {
    public sealed class ClassTypeReference {
        public ClassTypeReference() { }
        public ClassTypeReference(Type type) { Type = type; }
        public Type Type { get; set; }
        public static implicit operator Type(ClassTypeReference typeReference) { return typeReference.Type; }
        public static implicit operator ClassTypeReference(Type type) { return new ClassTypeReference(type); }
    }

    public sealed class ClassExtendsAttribute : Attribute {
        public ClassExtendsAttribute(Type baseType) { }
    }
}
