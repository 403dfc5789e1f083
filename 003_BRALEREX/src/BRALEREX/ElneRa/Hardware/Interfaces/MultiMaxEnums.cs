using System.ComponentModel;

namespace BRALEREX.ElneRa.Hardware.Interfaces;

/// <summary>
/// CalMode Enum
/// </summary>
public enum CalMode
{
    /// <summary>
    /// FIXED
    /// </summary>
    [Description("Fixed")]
    FIXED = 0,

    /// <summary>
    /// AUTO
    /// </summary>
    [Description("Auto")]
    AUTO = 3
}

/// <summary>
/// Description holds the display text, such as "4X", which matches the Digitizer string used for
/// the sample data.
/// </summary>
public enum Digitizer
{
    /// <summary>
    /// P_1X
    /// </summary>
    [Description("1X")]
    P_1X = 0,

    /// <summary>
    /// P_2X
    /// </summary>
    [Description("2X")]
    P_2X = 1,

    /// <summary>
    /// P_4X
    /// </summary>
    [Description("4X")]
    P_4X = 2
}

/// <summary>
/// Material Enum
/// </summary>
public enum Material
{
    /// <summary>
    /// M_4140_STEEL
    /// </summary>
    [Description("4140 Steel")]
    M_4140_STEEL = 1,

    /// <summary>
    /// M_4340_STEEL
    /// </summary>
    [Description("4340 Steel")]
    M_4340_STEEL = 2,

    /// <summary>
    /// M_STS_STEEL
    /// </summary>
    [Description("STS Steel")]
    M_STS_STEEL = 3,

    /// <summary>
    /// M_INCONEL
    /// </summary>
    [Description("Inconel")]
    M_INCONEL = 4,

    /// <summary>
    /// M_TITANIUM
    /// </summary>
    [Description("Titanium")]
    M_TITANIUM = 5,

    /// <summary>
    /// M_A193_B7
    /// </summary>
    [Description("A193 B7")]
    M_A193_B7 = 6,

    /// <summary>
    /// M_A193_B16
    /// </summary>
    [Description("A193 B16")]
    M_A193_B16 = 7,

    /// <summary>
    /// A325
    /// </summary>
    [Description("A325")]
    A325 = 8,

    /// <summary>
    /// A490
    /// </summary>
    [Description("A490")]
    A490 = 9,

    /// <summary>
    /// A540
    /// </summary>
    [Description("A540")]
    A540 = 10,

    /// <summary>
    /// GR2
    /// </summary>
    [Description("GR.2")]
    GR_2 = 11,

    /// <summary>
    /// GR5
    /// </summary>
    [Description("GR.5")]
    GR_5 = 12,

    /// <summary>
    /// GR6
    /// </summary>
    [Description("GR.6")]
    GR_6 = 13,

    /// <summary>
    /// GR8
    /// </summary>
    [Description("GR.8")]
    GR_8 = 14,

    /// <summary>
    /// GR9
    /// </summary>
    [Description("GR.9")]
    GR_9 = 15,

    /// <summary>
    /// GR98
    /// </summary>
    [Description("GR.9.8")]
    GR_9_8 = 16,

    /// <summary>
    /// GR109
    /// </summary>
    [Description("GR.10.9")]
    GR_10_9 = 17,

    /// <summary>
    /// GR129
    /// </summary>
    [Description("GR.12.9")]
    GR_12_9 = 18
}

/// <summary>
/// PVolt Enum
/// </summary>
public enum PVolt
{
    /// <summary>
    /// P_100
    /// </summary>
    [Description("100")]
    P_100 = 0,

    /// <summary>
    /// P_150
    /// </summary>
    [Description("150")]
    P_150 = 1,

    /// <summary>
    /// P_200
    /// </summary>
    [Description("200")]
    P_200 = 2
}

/// <summary>
/// PWidth Enum
/// </summary>
public enum PWidth
{
    /// <summary>
    /// SPIKE
    /// </summary>
    [Description("Spike")]
    SPIKE = 0,

    /// <summary>
    /// THIN
    /// </summary>
    [Description("Thin")]
    THIN = 1,

    /// <summary>
    /// WIDE
    /// </summary>
    [Description("Wide")]
    WIDE = 2
}

/// <summary>
/// POSITIVE is 1 and NEGATIVE is -1, so the value works as a sign.
/// </summary>
public enum Polarity
{
    /// <summary>
    /// POSITIVE
    /// </summary>
    [Description("Positive")]
    POSITIVE = 1,

    /// <summary>
    /// NEGATIVE
    /// </summary>
    [Description("Negative")]
    NEGATIVE = -1
}

/// <summary>
/// Quantity Enum
/// </summary>
public enum Quantity
{
    /// <summary>
    /// TIME
    /// </summary>
    [Description("Time")]
    TIME = 0,

    /// <summary>
    /// ELONG
    /// </summary>
    [Description("Elongation")]
    ELONG = 1,

    /// <summary>
    /// LOAD
    /// </summary>
    [Description("Load")]
    LOAD = 2,

    /// <summary>
    /// STRESS
    /// </summary>
    [Description("Stress")]
    STRESS = 3,

    /// <summary>
    /// STRAIN
    /// </summary>
    [Description("Strain")]
    STRAIN = 4
}

/// <summary>
/// Units Enum
/// </summary>
public enum Units
{
    /// <summary>
    ///  Inch
    /// </summary>
    IN = 0,

    /// <summary>
    ///  Inch Per Hour
    /// </summary>
    [Description("IN HR")]
    IN_HR = 1,

    /// <summary>
    ///  Millimeter
    /// </summary>
    MM = 2,

    /// <summary>
    ///  Millimeter Per Hour
    /// </summary>
    [Description("MM HR")]
    MM_HR = 3
}
