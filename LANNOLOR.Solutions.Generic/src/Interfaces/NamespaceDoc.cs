/*
 * An empty internal class in the Interfaces namespace, without members.
 */
using System.Runtime.CompilerServices;

namespace LANNOLOR.Solutions.Generic.Interfaces
{
    internal class NamespaceDoc
    {
    }
}
