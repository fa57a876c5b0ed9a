/*
 * Empty internal class with no members and no code to run.
 */
using System.Runtime.CompilerServices;

namespace LANNOLOR.Solutions.Generic
{
	internal class NamespaceDoc
	{
	}
}
