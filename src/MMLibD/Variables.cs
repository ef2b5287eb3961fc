/*
 * Shared mutable state; runSession holds the UTC time captured once when the type initializes.
 */
namespace MMLibD
{
	using System;

	public static class Variables
	{
		public static bool clientIsWindowsApp = true;
		public static DateTime runSession = DateTime.UtcNow;
	}
}
