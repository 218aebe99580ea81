/*
 * Writes each message as one line to standard output.
 */
using System;

namespace EnCore.General
{
	public static class Log
	{
		public static void Message (string message)
		{
			Console.WriteLine (message);
		}
	}
}
