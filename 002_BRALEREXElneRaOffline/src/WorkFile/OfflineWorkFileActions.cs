/*
 * Holds the eight action-name strings for offline work-file entries and a check that accepts only
 * five of them for the version 1 import.
 */
namespace BRALEREX.ElneRa.Offline.WorkFile;

public static class OfflineWorkFileActions
{
    public const string BoltRegistration = "boltRegistration";
    public const string BoltReferenceMeasurement = "boltReferenceMeasurement";
    public const string SensorCalibration = "sensorCalibration";
    public const string BoltAssignment = "boltAssignment";
    public const string BoltElongationMeasurement = "boltElongationMeasurement";
    public const string BoltUnassignment = "boltUnassignment";
    public const string BoltTagReplacement = "boltTagReplacement";
    public const string CalibrationRodReferenceMeasurement = "calibrationRodReferenceMeasurement";

    /// <summary>
    /// Matching is exact and case-sensitive, so "BoltRegistration" or null gives false, and so do
    /// the unassignment, tag-replacement and calibration-rod actions declared above.
    /// </summary>
    public static bool IsSupportedByWorkFileImportApiV1(string action)
    {
        return action == BoltRegistration
            || action == BoltReferenceMeasurement
            || action == SensorCalibration
            || action == BoltAssignment
            || action == BoltElongationMeasurement;
    }
}
