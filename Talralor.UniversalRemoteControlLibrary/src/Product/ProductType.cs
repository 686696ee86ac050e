/*
 * Assigns each product type an explicit hexadecimal code, so a type's numeric value stays the same
 * even if entries are reordered.
 */
namespace Talralor.UniversalRemoteControlLibrary.Product
{
    /// <summary>
    /// These are explicit codes from 0x00 to 0x2A with no gaps. Keep the values fixed when adding
    /// types.
    /// </summary>
    public enum ProductType
    {
        /// <summary>
        /// Code 0x00 is also what an unassigned ProductType field holds, since an enum's default
        /// value is 0.
        /// </summary>
        SG360PresenceDualtecMaster = 0x00,

        SG4000 = 0x01,

        SG3100 = 0x02,

        SG360PresenceMaster30m = 0x03,

        SG360PresenceMasterRA30m = 0x04,

        SG360PresenceMaster16m = 0x05,

        SG360PresenceMasterRA16m = 0x06,

        SG360PresenceMasterPF16m = 0x07,

        SG360PresenceMasterPFRA16m = 0x08,

        SG360Presence30m = 0x09,

        SG360PresenceRA30m = 0x0A,

        SG360PlusPresence16m = 0x0B,

        SG360PlusPresenceRA16m = 0x0C,

        SGMagicPresence16m = 0x0D,

        SGMagicPresenceDA16m = 0x0E,

        SG360PresenceEB16m = 0x0F,

        SG360Mini8m = 0x10,

        SG360PremiumUP30m = 0x11,

        SG360PremiumUPRA30m = 0x12,

        SG360PremiumAP30m = 0x13,

        SG360Plus = 0x14,

        SG360PlusRA = 0x15,

        /// <summary>
        /// Codes are written in hexadecimal: SG360Korridor's 0x16 is 22 in decimal, and the
        /// following 0x17 is 23.
        /// </summary>
        SG360Korridor = 0x16,

        SG300PresenceUPMax = 0x17,

        SG300PresenceUP = 0x18,

        SG300UP = 0x19,

        SG300UPIP55 = 0x1A,

        SG300APIP55 = 0x1B,

        SG300WMIRIP44 = 0x1C,

        SG300MiniWall = 0x1D,

        SG360PresenceDALIMaster16m = 0x1E,

        SG360PresenceDALIMasterBasic12m = 0x1F,

        SG360PresenceDALIMasterComfort24m = 0x20,

        SG360PresenceMasterDuo24m = 0x21,

        SG180PresenceMaster = 0x22,

        SG180ZeroStandby = 0x23,

        SG360Presence24V = 0x24,

        SG360Plus24V = 0x25,

        SG300PresenceUPPMI = 0x26,

        SG2100 = 0x27,

        SG310024V = 0x28,

        Laso = 0x29,

        /// <summary>
        /// Wind at 0x2A, decimal 42, is the highest code, so the codes from 0x00 through 0x2A cover
        /// 43 types.
        /// </summary>
        Wind = 0x2A
    }
}
