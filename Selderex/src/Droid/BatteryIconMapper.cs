/*
 * Maps a battery percentage to a drawable by scanning inclusive ranges, each keyed as (upper,
 * lower), and taking the first one that contains the level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;

namespace Selderex.Droid
{
	public static class BatteryIconMapper
	{
		static Dictionary<Tuple<int, int>, int> PercentsToIcons = new Dictionary<Tuple<int, int>, int>
		{
			{ Tuple.Create(100, 90), Resource.Drawable.battery_100 },
			{ Tuple.Create(90, 70), Resource.Drawable.battery_80 },
			{ Tuple.Create(70, 50), Resource.Drawable.battery_60 },
			{ Tuple.Create(50, 30), Resource.Drawable.battery_40 },
			{ Tuple.Create(30, 10), Resource.Drawable.battery_20 },
			{ Tuple.Create(10, 5), Resource.Drawable.battery_10 },
			{ Tuple.Create(5, 0), Resource.Drawable.battery_alert },
		};

		public static int GetIcon(int batteryLevel)
		{
			// Neighbouring ranges share their bounds, so 90 fits both (100, 90) and (90, 70); a
			// level outside 0–100 matches nothing, and First throws InvalidOperationException.
			return PercentsToIcons.First(pair => pair.Key.Item1 >= batteryLevel && batteryLevel >= pair.Key.Item2).Value;
		} 
	}
}
