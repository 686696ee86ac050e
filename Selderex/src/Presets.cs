/*
 * Holds a fixed table of device setting presets keyed by a situation and light type pair. The
 * constructor fills the table through Add. FindPreset looks an entry up by building a PresetId
 * from the same pair, which works because PresetId compares by value. Each Preset keeps two light
 * levels and two modes, and picks one of each by a type number passed in by the caller.
 */
using System.Collections.Generic;
using Talralor.UniversalRemoteControlLibrary.Product;

namespace Selderex
{
	public class Presets
	{
		public enum Section
		{
			Light,
			Situation,
		}

		public enum Situation
		{
			Fake,
			None,
			Outdoor,
			Garage,
			Staircase,
			Office,
		}

		public enum Light
		{
			Fake,
			None,
			Fluorescent,
			Bulb,
			Led,
			Impulse,
		}

		/// <summary>
		/// Dictionary key that pairs a situation with a light type; Equals and GetHashCode let two
		/// separately built ids with the same pair find the same entry.
		/// </summary>
		public class PresetId
		{
			public readonly Situation Situation;
			public readonly Light Light;

			public PresetId(Situation situation, Light light)
			{
				Situation = situation;
				Light = light;
			}

			public override bool Equals(object obj)
			{
				return GetType() == obj.GetType()
					&& Light == ((PresetId)obj).Light
					&& Situation == ((PresetId)obj).Situation;
			}

			public override int GetHashCode()
			{
				// XOR of the underlying enum values, so distinct pairs can collide: Outdoor with
				// Fluorescent and Garage with Bulb both give 0. Equals still tells them apart, so
				// a collision only affects lookup speed.
				return Light.GetHashCode() ^ Situation.GetHashCode();
			}
		}

        public class Preset
        {
            /// <summary>
            /// Light level and mode can be set publicly but read only privately, so callers reach
            /// them through GetLightLevel and GetMode, which need a type number.
            /// </summary>
            public LightLevel LightLevel { private get; set; }
            public LightLevel LightLevel25380 { private get; set; }
            public Sensitivity Sensitivity { get; set; }
            public Time Time { get; set; }
            public Technology Technology { get; set; }
            public Mode Mode { private get; set; }
            public Mode Mode25380 { private get; set; }

            public LightLevel GetLightLevel(int typNr)
            {
                // Type numbers 25380 and 25384 get the alternate light level, and any other number
                // gets the default one.
                return typNr == 25380 || typNr == 25384 ? LightLevel25380 : LightLevel;
            }

            public Mode GetMode(int typeNr)
            {
                // Unlike GetLightLevel, only 25380 selects the alternate mode, so 25384 gets the
                // default mode.
                return typeNr == 25380 ? Mode25380 : Mode;
            }
        }

		readonly Dictionary<PresetId, Preset> data;

		/// <summary>
		/// Sixteen entries, four situations times four light types. Pairs that use None or Fake are
		/// never added, so FindPreset returns null for them.
		/// </summary>
		public Presets()
		{
			data = new Dictionary<PresetId, Preset>();

			Add(Situation.Outdoor, Light.Fluorescent, Sensitivity.Medium, Time.Fluorescent, LightLevel.Lux1, LightLevel.Lux1, Technology.Fluorescent, Mode.Onlighter, Mode.Onlighter);
			Add(Situation.Outdoor, Light.Bulb, Sensitivity.Medium, Time.ThreeMin, LightLevel.Lux1, LightLevel.Lux1, Technology.Fluorescent, Mode.Onlighter, Mode.Onlighter);
			Add(Situation.Outdoor, Light.Led, Sensitivity.Medium, Time.T2min, LightLevel.Lux1, LightLevel.Lux1, Technology.Fluorescent, Mode.Onlighter, Mode.Onlighter);
			Add(Situation.Outdoor, Light.Impulse, Sensitivity.Medium, Time.Impulse, LightLevel.Lux1, LightLevel.Lux1, Technology.Fluorescent, Mode.Onlighter, Mode.Onlighter);

			Add(Situation.Garage, Light.Fluorescent, Sensitivity.Max, Time.Fluorescent, LightLevel.Lux100, LightLevel.Lux50, Technology.HighPressure, Mode.Onlighter, Mode.Onlighter);
			Add(Situation.Garage, Light.Bulb, Sensitivity.Max, Time.T5min, LightLevel.Lux100, LightLevel.Lux50, Technology.HighPressure, Mode.Onlighter, Mode.Onlighter);
			Add(Situation.Garage, Light.Led, Sensitivity.Max, Time.T5min, LightLevel.Lux100, LightLevel.Lux50, Technology.HighPressure, Mode.Onlighter, Mode.Onlighter);
			Add(Situation.Garage, Light.Impulse, Sensitivity.Max, Time.Impulse, LightLevel.Lux100, LightLevel.Lux50, Technology.HighPressure, Mode.Onlighter, Mode.Onlighter);

			Add(Situation.Staircase, Light.Fluorescent, Sensitivity.Max, Time.Fluorescent, LightLevel.Lux5, LightLevel.Lux5, Technology.Fluorescent, Mode.Onlighter, Mode.Timed);
			Add(Situation.Staircase, Light.Bulb, Sensitivity.Max, Time.ThreeMin, LightLevel.Lux5, LightLevel.Lux5, Technology.Fluorescent, Mode.Onlighter, Mode.Timed);
			Add(Situation.Staircase, Light.Led, Sensitivity.Max, Time.ThreeMin, LightLevel.Lux5, LightLevel.Lux5, Technology.Fluorescent, Mode.Onlighter, Mode.Timed);
			Add(Situation.Staircase, Light.Impulse, Sensitivity.Max, Time.Impulse, LightLevel.Lux5, LightLevel.Lux5, Technology.Fluorescent, Mode.Onlighter, Mode.Timed);

			Add(Situation.Office, Light.Fluorescent, Sensitivity.Max, Time.Fluorescent, LightLevel.Lux100, LightLevel.Lux200, Technology.LowPressure, Mode.OnlighterOffAbsence, Mode.Onlighter);
			Add(Situation.Office, Light.Bulb, Sensitivity.Max, Time.T5min, LightLevel.Lux100, LightLevel.Lux200, Technology.LowPressure, Mode.OnlighterOffAbsence, Mode.Onlighter);
			Add(Situation.Office, Light.Led, Sensitivity.Max, Time.T5min, LightLevel.Lux100, LightLevel.Lux200, Technology.LowPressure, Mode.OnlighterOffAbsence, Mode.Onlighter);
			Add(Situation.Office, Light.Impulse, Sensitivity.Max, Time.Impulse, LightLevel.Lux100, LightLevel.Lux200, Technology.LowPressure, Mode.OnlighterOffAbsence, Mode.Onlighter);
		}

		public void Add(Situation situation, Light light, Sensitivity sensitivity, Time time,
			LightLevel lightLevel,
			LightLevel lightLevel25380,
			Technology technology,
			Mode mode,
			Mode mode25380)
		{
			PresetId id = new PresetId(situation, light);

            Preset p = new Preset
            {
                Sensitivity = sensitivity,
                Time = time,
                LightLevel = lightLevel,
                LightLevel25380 = lightLevel25380,
                Technology = technology,
                Mode = mode,
                Mode25380 = mode25380
            };

			// Dictionary.Add throws ArgumentException if the same situation and light pair is
			// added twice.
			data.Add(id, p);
		}

		public Preset FindPreset(Situation s, Light l)
		{
			PresetId id = new PresetId(s, l);
			// A missing pair gives null instead of an exception, so callers must check the result.
			if (!data.ContainsKey(id))
				return null;
			return data[id];
		}

	}
}
