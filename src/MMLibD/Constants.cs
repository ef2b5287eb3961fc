/*
 * Shared static values: the publisher name and DateTime.MinValue as emptyDate.
 */
namespace MMLibD
{
	using System;

	public static class Constants
	{
		public static DateTime emptyDate = DateTime.MinValue;
		public static string softwarePublisherName = "ManyMind";
	}
}
