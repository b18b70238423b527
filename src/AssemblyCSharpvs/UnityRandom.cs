/*
 * Declares an empty class in its own namespace.
 */
using UnityEngine;

namespace AssemblyCSharpvs
{
	public class UnityRandom
	{
		
	}
}
