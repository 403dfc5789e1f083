/*
 * Defines JSON payload shapes for measurement data: two post bodies that link a reading to a
 * calibration, sensor and device, and a settings body of six unit-valued fields. The types hold no
 * logic. System.Text.Json maps each property to the camel-case name in its attribute, and callers
 * fill the objects before serializing them.
 */
namespace BRALEREX.ElneRa.Http.HardwareMeasurement
{
    using System = global::System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class ReadingSettingsWriteDto
    {
        /// <summary>
        /// Each of the six settings is a separate UnitValueWriteDto with no initializer, so an
        /// unset one stays null and is written as JSON null under default serializer options.
        /// </summary>
        [global::System.Text.Json.Serialization.JsonPropertyName("delay")]
        public UnitValueWriteDto Delay { get; set; }

        [global::System.Text.Json.Serialization.JsonPropertyName("gain")]
        public UnitValueWriteDto Gain { get; set; }

        [global::System.Text.Json.Serialization.JsonPropertyName("gate")]
        public UnitValueWriteDto Gate { get; set; }

        [global::System.Text.Json.Serialization.JsonPropertyName("polarity")]
        public UnitValueWriteDto Polarity { get; set; }

        [global::System.Text.Json.Serialization.JsonPropertyName("threshold")]
        public UnitValueWriteDto Threshold { get; set; }

        [global::System.Text.Json.Serialization.JsonPropertyName("width")]
        public UnitValueWriteDto Width { get; set; }

    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class ReferenceMeasurementPostDto
    {
        /// <summary>
        /// This Required is a DataAnnotations attribute, which System.Text.Json does not enforce,
        /// so a missing id is caught only where model validation runs, not during serialization.
        /// </summary>
        [global::System.Text.Json.Serialization.JsonPropertyName("calibrationId")]
        [global::System.ComponentModel.DataAnnotations.Required]
        public string CalibrationId { get; set; }

        [global::System.Text.Json.Serialization.JsonPropertyName("sensorId")]
        [global::System.ComponentModel.DataAnnotations.Required]
        public string SensorId { get; set; }

        [global::System.Text.Json.Serialization.JsonPropertyName("deviceId")]
        [global::System.ComponentModel.DataAnnotations.Required]
        public string DeviceId { get; set; }

        /// <summary>
        /// Optional timestamp: null leaves the time unspecified, while a set value is written in
        /// ISO 8601 form with its offset.
        /// </summary>
        [global::System.Text.Json.Serialization.JsonPropertyName("measuredAt")]
        public System.Nullable<System.DateTimeOffset> MeasuredAt { get; set; }

        /// <summary>
        /// Starts as an empty reading, so a new object never begins with null here, though a caller
        /// can still assign null.
        /// </summary>
        [global::System.Text.Json.Serialization.JsonPropertyName("reading")]
        [global::System.ComponentModel.DataAnnotations.Required]
        public MeasurementReadingWriteDto Reading { get; set; } = new MeasurementReadingWriteDto();

    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class StandardMeasurementPostDto
    {
        /// <summary>
        /// Has the same fields, names and rules as ReferenceMeasurementPostDto, so equal values
        /// produce identical JSON from either class.
        /// </summary>
        [global::System.Text.Json.Serialization.JsonPropertyName("calibrationId")]
        [global::System.ComponentModel.DataAnnotations.Required]
        public string CalibrationId { get; set; }

        [global::System.Text.Json.Serialization.JsonPropertyName("sensorId")]
        [global::System.ComponentModel.DataAnnotations.Required]
        public string SensorId { get; set; }

        [global::System.Text.Json.Serialization.JsonPropertyName("deviceId")]
        [global::System.ComponentModel.DataAnnotations.Required]
        public string DeviceId { get; set; }

        [global::System.Text.Json.Serialization.JsonPropertyName("measuredAt")]
        public System.Nullable<System.DateTimeOffset> MeasuredAt { get; set; }

        [global::System.Text.Json.Serialization.JsonPropertyName("reading")]
        [global::System.ComponentModel.DataAnnotations.Required]
        public MeasurementReadingWriteDto Reading { get; set; } = new MeasurementReadingWriteDto();

    }
}
