/*
 * Sealed exception that carries one caller-supplied string, read back through Info; the base
 * message is not set.
 */
using System;

namespace A
{
	public sealed class InfoException:Exception
	{
		
		
		private string info;
		
		
		public InfoException(string info)
		{
			this.info = info;
		}
		
		
		// Properties
		public string Info
		{
			get
			{
				return this.info;
			}
		}
	}
}
