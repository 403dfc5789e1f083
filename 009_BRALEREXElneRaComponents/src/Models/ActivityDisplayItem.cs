/*
 * Holds one activity entry for display: timestamp, texts, an image, details and at most one
 * meaningful attached record. The attached records decide Kind.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using BRALEREX.ElneRa.Http.TaggedHardware;

namespace BRALEREX.ElneRa.Components.Models;

public sealed class ActivityDisplayItem
{
    public DateTimeOffset OccurredAt { get; set; }

    /// <summary>
    /// A default timestamp gives an empty label; otherwise it shows local time as day/month/year
    /// with a 24-hour clock.
    /// </summary>
    public string OccurredAtLabel =>
        OccurredAt == default
            ? string.Empty
            : OccurredAt.ToLocalTime().ToString("dd'/'MM'/'yyyy HH:mm:ss", CultureInfo.CurrentCulture);

    public string Title { get; set; } = string.Empty;

    public string Summary { get; set; } = string.Empty;

    public string SubjectTitle { get; set; } = string.Empty;

    public string Image { get; set; } = string.Empty;

    public ICollection<ActivityDisplayDetail> Details { get; set; } = new Collection<ActivityDisplayDetail>();

    public BoltReadDto? Bolt { get; set; }

    public MeasurementRecordReadDto? Measurement { get; set; }

    public CalibrationReadDto? Calibration { get; set; }

    public MaterialFactors? CalibrationMaterialFactors { get; set; }

    /// <summary>
    /// Precedence is Bolt, then Measurement, then Calibration, so an item carrying both a
    /// measurement and a calibration reports Measurement; with none set it is Basic.
    /// </summary>
    public ActivityDisplayItemKind Kind =>
        Bolt is not null
            ? ActivityDisplayItemKind.Bolt
            : Measurement is not null
                ? ActivityDisplayItemKind.Measurement
                : Calibration is not null
                    ? ActivityDisplayItemKind.Calibration
                    : ActivityDisplayItemKind.Basic;
}
