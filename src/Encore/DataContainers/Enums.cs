/*
 * Declares the enums shared across the data containers; members take their values by position from
 * zero, so the first member of each is what an unset field reads as, and several of these enums
 * have one member or none.
 */
namespace Encore.DataContainers
{
    /// <summary>
    /// Owner is the only member, value zero.
    /// </summary>
    public enum AccessLevelTypes
    {
        Owner
    }

    /// <summary>
    /// Countries by their three-letter code.
    /// </summary>
    public enum Country
    {
        /// <summary>
        /// Values follow this order, not the alphabet: AZE is 0, USA is 4 and YEM is 133, so
        /// inserting or moving a member shifts every later value, and an unset Country field, such
        /// as EncoreIdentity.OfficeCountry, reads as AZE.
        /// </summary>
        AZE,
        FSM,
        PLW,
        PHL,
        USA,
        ALB,
        DZA,
        ARG,
        AUS,
        BGD,
        ARM,
        BRB,
        BEL,
        BOL,
        BRA,
        BLZ,
        BGR,
        BLR,
        CHL,
        COL,
        HRV,
        CYP,
        CZE,
        DMA,
        DOM,
        ECU,
        SLV,
        EST,
        FIN,
        FRA,
        GEO,
        GRC,
        GRL,
        GRD,
        GUY,
        HKG,
        ISL,
        IND,
        IDN,
        IRQ,
        IRL,
        ISR,
        ITA,
        JAM,
        KAZ,
        KEN,
        KGZ,
        LVA,
        LIE,
        LUX,
        MYS,
        MDV,
        MEX,
        MNE,
        NLD,
        NZL,
        NGA,
        NOR,
        PAK,
        PRY,
        PER,
        POL,
        PRT,
        ROU,
        RUS,
        KNA,
        VCT,
        SAU,
        SRB,
        SGP,
        SVK,
        VNM,
        SVN,
        ESP,
        SDN,
        CHE,
        TJK,
        THA,
        TTO,
        ARE,
        TUR,
        TKM,
        UKR,
        MKD,
        GBR,
        URY,
        UZB,
        VEN,
        AFG,
        AUT,
        BHR,
        BIH,
        BRN,
        MMR,
        KHM,
        CAN,
        LKA,
        CHN,
        TWN,
        CRI,
        ETH,
        DEU,
        GTM,
        HND,
        HUN,
        IRN,
        JPN,
        JOR,
        PRK,
        KOR,
        KWT,
        LAO,
        LBN,
        LBY,
        LTU,
        MAC,
        MLT,
        MCO,
        MNG,
        MDA,
        MAR,
        OMN,
        NPL,
        NIC,
        PAN,
        QAT,
        ZAF,
        ZWE,
        SUR,
        SWE,
        SYR,
        TUN,
        EGY,
        YEM
    }

    public enum CustomQuestionnaireSaveStatus
    {
    }

    /// <summary>
    /// Therapy device types, named by device code.
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// UNKNOWN is zero, so an unset DeviceType reads as UNKNOWN; the unit model table in
        /// LookupTables maps models only to the other four members.
        /// </summary>
        UNKNOWN,
        CPA,
        CPB,
        BLA,
        NRX
    }

    public enum FilterType
    {
    }

    public enum InteractionTypes
    {
        /// <summary>
        /// AHI is zero, so an unset InteractionTypes value reads as AHI.
        /// </summary>
        AHI,
        Messaging,
        ThirdParty,
        Therapy,
        DeviceRx,
        HumidifierRx,
        MaskRx,
        AccessoryRx,
        DeviceCode
    }

    public enum ListTypes
    {
    }

    public enum PatientSearchType
    {
    }

    public enum PrescriptionTypes
    {
        /// <summary>
        /// Unknown is zero, so a new DeviceRxData has PrescriptionType Unknown until it is set.
        /// </summary>
        Unknown,
        Reference
    }

    public enum SortOrder
    {
    }

    public enum UnitOfTemperature
    {
        /// <summary>
        /// The only member, value zero.
        /// </summary>
        Fahrenheit
    }
}
