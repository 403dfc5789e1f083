/*
 * Pairs a sensor with its calibration and an optional deadline, and derives a status from a
 * calibration that stays valid for 28 days after it was measured.
 */
using BRALEREX.ElneRa.Http.TaggedHardware;
using System;

namespace ElneRa.WinUI.ViewModels
{
    public class SensorAndCalibration
    {
        public SensorAndCalibration(SensorReadDto sensor, CalibrationReadDto calibration, DateTimeOffset? deadline)
        {
            Sensor = sensor;
            Calibration = calibration;
            Deadline = deadline;
        }

        private DateTimeOffset? Deadline { get; set; }
        public SensorReadDto Sensor { get; set; }
        public CalibrationReadDto Calibration { get; set; }
        public DateTime ExpirationDate
        {
            get
            {
                // Without a calibration, yesterday's date is returned, so the pair reads as
                // already expired.
                if (Calibration is null)
                    return DateTime.Now.AddDays(-1).Date;

                // Example: a measurement on 1 March expires on 29 March.
                return Calibration.MeasuredAt.AddDays(28).DateTime;
            }
        }

        public bool IsExpiredAt(DateTimeOffset date)
        {
            return ExpirationDate < date;
        }

        public string Status
        {
            get
            {
                // An expired or missing calibration takes precedence over any deadline.
                if(Calibration == null || IsExpiredAt(DateTimeOffset.Now))
                {
                    return "MeasureExpired";
                }

                if (Deadline != null)
                {
                    // Compares against the start of the deadline's day. A calibration expiring
                    // before that day yields DeadlineExpired.
                    if(IsExpiredAt(((DateTimeOffset)Deadline).Date))
                    {
                        return "DeadlineExpired";
                    }
                }

                return "Ready";
            }
        }
    }
}
