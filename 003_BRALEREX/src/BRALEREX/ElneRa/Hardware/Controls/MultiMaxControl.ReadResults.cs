/*
 * Adds status enums for measurement reads and startup hydration to the partial control, and an
 * immutable graph window snapshot record.
 */
using Microsoft.UI.Xaml.Controls;

namespace BRALEREX.ElneRa.Hardware.Controls
{
    /// <summary>
    /// MultiMaxControl
    /// </summary>
    public sealed partial class MultiMaxControl : UserControl
    {
        internal enum MeasurementValuesReadStatus
        {
            Success,
            Invalid,
            ZeroWindow
        }

        internal enum StartupHydrationResult
        {
            Success,
            ZeroWindow,
            ZeroWindowMaterialFailed,
            Failed
        }
    }

    /// <summary>
    /// As a positional record, two snapshots compare equal only when all five values match.
    /// </summary>
    internal sealed record GraphWindowSnapshot(long Revision, long ConnectionGeneration, double DelayMm, double RangeMm, bool WritesCompleteWindow);
}
