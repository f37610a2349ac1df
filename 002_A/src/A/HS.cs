using System;

namespace A
{
	/// <summary>
	/// Video recording failed (GP): the writer or its native helper could not be used.
	/// </summary>
	public sealed class HS : Exception
	{
		public HS(string message)
			: base(message)
		{
		}

		public HS(string message, Exception inner)
			: base(message, inner)
		{
		}
	}

	/// <summary>
	/// Video recording could not go on (GP); shown to the user by RecordForm.
	/// </summary>
	public sealed class QS : Exception
	{
		public QS(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// A project file written by a newer version of the program; the message is the file's version.
	/// </summary>
	public sealed class WD : Exception
	{
		public WD(string fileVersion)
			: base(fileVersion)
		{
		}
	}
}
