/*
 * Lists every command as one enum member whose integer value is fixed only by its position, so any
 * code that stores or sends a Command as a number depends on this order staying unchanged.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    /// <summary>
    /// Values are implicit from 0 and follow declaration order. Add new commands only at the end,
    /// or every later value shifts.
    /// </summary>
    public enum Command
    {
        /// <summary>
        /// Only On is given a value; each later member is one more than the one before, so Off is
        /// 1, Auto is 2 and Test is 4.
        /// </summary>
        On = 0,

        Off,

        Auto,

        Pause20s,

        Test,

        VacationalMode,

        /// <summary>
        /// Pause60s is 6, not 4: it sits three places after Pause20s, which is 3.
        /// </summary>
        Pause60s,

        Lock,

        Unlock,

        LuxLearning,

        TechNext,

        TechReset,

        ModeAuto,

        ModeSemiAuto,

        OnOffExchange,

        PET_On,

        PET_Off,

        IndicationOff,

        IndicationOn,

        ModeCorridor,

        LightOnOffChannel1,

        LightOnOffChannel2,

        StatusChannel1,

        StatusChannel2,

        Channel1,

        Channel2,

        IndicationOnOff,

        PushShort,

        PushLong,

        DimMinusAll,

        DimPlusAll,

        DimMinus,

        DimPlus,

        TestOn,

        TestOff,

        TestExchange,

        LightOnOffAll,

        LightOnOff,

        /// <summary>
        /// Scenes come in blocks of four: SaveScene1 to SaveScene4 are 38 to 41 and RecallScene1 to
        /// RecallScene4 are 42 to 45, so each recall value is its save value plus 4.
        /// </summary>
        SaveScene1,

        SaveScene2,

        SaveScene3,

        SaveScene4,

        RecallScene1,

        RecallScene2,

        RecallScene3,

        RecallScene4,

        FactoryReset,

        BurnInOn,

        BurnInOff,

        AssignZonesStart,

        ChangeZonesStart,

        AssignZone,

        AssignZoneWithMultizone,

        AssignHlk,

        AssignCutOf,

        AssignNext,

        AssignZonesFinish,

        CalibrateLux,

        NightLevel,

        LuxMinus,

        LuxPlus,

        LuxPlusHold,

        LuxMinusHold,

        LuxPlusReleased,

        LuxMinusReleased,

        StatusTime1,

        StatusTime2,

        StatusTime3,

        StatusTime4,

        StatusBurnIn,

        StatusLuxLevel,

        StatusMode,

        StatusMinOrOff,

        Status23DaylightZones,

        StatusZone,

        StatusAutoSemi,

        StatusAutoSemiNoZone,

        StatusCalibration,

        StatusVersion,

        StandbyStart,

        StandbyStop,

        StandbyPlus,

        StandbyPlusHold,

        StandbyMinus,

        StandbyMinusHold,

        SetLuxAtDesk,

        RfLearn,

        DayLightZone,

        SecZone3,

        SecZone4,

        LuxMin,

        Lux,

        ZoneAutomaticOn,

        Scss5MinPresence,

        Scss15MinPresence,

        /// <summary>
        /// SgPresence is the last member, with value 95.
        /// </summary>
        SgPresence
    }
}
