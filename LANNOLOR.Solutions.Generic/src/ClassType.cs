/*
 * Resolves a Type from an assembly-qualified name, and two overloads build that name from its
 * parts. Each overload ends in Type.GetType, which returns null when the type is not found.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
    public static class ClassType
    {
        public static Type GetType(string assemblyQualifiedName)
        {
            return Type.GetType(assemblyQualifiedName);
        }

        public static Type GetType(string dllName, string className)
        {
            // For example, dllName "MyLib" and className "MyLib.Foo" give "MyLib.Foo, MyLib".
            string assemblyQualifiedName = string.Format("{0}, {1}", className, dllName);

            return GetType(assemblyQualifiedName);
        }

        public static Type GetType(string dllName, string className, Version version, string culture, string publicKeyToken)
        {
            string assemblyQualifiedName = string.Format("{0}, {1}, Version={2}, Culture={3}, PublicKeyToken={4}", className, dllName, version, culture, publicKeyToken);

            return GetType(assemblyQualifiedName);
        }
    }
}
