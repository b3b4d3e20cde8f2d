/*
 * Converts a DateTime to Unix epoch seconds, shifting local times to UTC first.
 */
using System;

public static class DateTimeExtensions {

	static readonly DateTime epoch = new DateTime (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static double toEpochTime (this DateTime time) {
		return (time.ToUniversalTime () - epoch).TotalSeconds;
	}
}
