/*
 * Enums for tab state, supported mode, zone type and configuration kind. ISeekBar also uses
 * ConfigType.
 */
namespace Selderex.Droid
{
	public enum TabState
	{
		Selected,
		Unselected,
		Disabled
	}

	public enum SupportedMode
	{
		Other,
		Auto,
		Pet
	}

	public enum ZoneType
	{
		All,
		Specific,
		Dali16m
	}

	public enum ConfigType
	{
		Sensitivity,
		SensitivityA,
		SensitivityB,
		SensitivityC,
		Percent,
		Time,
		Lux,
		LuxMax,
		Hvac,
		CutOff,
		Standby
	}
}
