/*
 * Defines a sealed exception type that carries no message or data of its own.
 */
using System;

namespace A
{
	public sealed class AbortedException:Exception
	{
		
		
		public AbortedException()
		{
		}
	}
}
