using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;


namespace BRALEREX.ElneRa.Http.HardwareMeasurement
{
    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class AssignmentDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("groupId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string GroupId { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("index")]
        public int? Index { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("assignedAt")]
        public System.DateTimeOffset? AssignedAt { get; set; }
    }

    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class AssignmentReadDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("groupId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string GroupId { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("organizationId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string OrganizationId { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("index")]
        public int? Index { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("assignedAt")]
        public System.DateTimeOffset? AssignedAt { get; set; }
    }

    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BoltReadDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("displayName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string DisplayName { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("id")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Id { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("assigned")]
        public AssignmentReadDto Assigned { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("size")]
        public int Size { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("material")]
        public int Material { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("type")]
        public int Type { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("currentTag")]
        [System.ComponentModel.DataAnnotations.Required]
        public HardwareTagDto CurrentTag { get; set; } = new HardwareTagDto();

        [System.Text.Json.Serialization.JsonPropertyName("previousTags")]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<HardwareTagDto> PreviousTags { get; set; } = new System.Collections.ObjectModel.Collection<HardwareTagDto>();

        [System.Text.Json.Serialization.JsonPropertyName("manufacturingDetails")]
        [System.ComponentModel.DataAnnotations.Required]
        public ManufacturingDetailsReadDto ManufacturingDetails { get; set; } = new ManufacturingDetailsReadDto();

        [System.Text.Json.Serialization.JsonPropertyName("threadedLength")]
        [System.ComponentModel.DataAnnotations.Required]
        public UnitValueReadDto ThreadedLength { get; set; } = new UnitValueReadDto();

        [System.Text.Json.Serialization.JsonPropertyName("apxTotalLength")]
        [System.ComponentModel.DataAnnotations.Required]
        public UnitValueReadDto ApxTotalLength { get; set; } = new UnitValueReadDto();
    }

    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class CalibrationMeasurementPostDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("sensorId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string SensorId { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("deviceId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string DeviceId { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("measuredAt")]
        public System.DateTimeOffset? MeasuredAt { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("reading")]
        [System.ComponentModel.DataAnnotations.Required]
        public MeasurementReadingWriteDto Reading { get; set; } = new MeasurementReadingWriteDto();
    }

    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class CalibrationRodPostDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("material")]
        public int Material { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("serialNo")]
        [System.ComponentModel.DataAnnotations.Required]
        public string SerialNo { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("apxTotalLength")]
        [System.ComponentModel.DataAnnotations.Required]
        public UnitValueWriteDto ApxTotalLength { get; set; } = new UnitValueWriteDto();

        [System.Text.Json.Serialization.JsonPropertyName("tag")]
        [System.ComponentModel.DataAnnotations.Required]
        public HardwareTagDto Tag { get; set; } = new HardwareTagDto();
    }

    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class CalibrationRodPutDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("material")]
        public int Material { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("serialNo")]
        [System.ComponentModel.DataAnnotations.Required]
        public string SerialNo { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("apxTotalLength")]
        [System.ComponentModel.DataAnnotations.Required]
        public UnitValueWriteDto ApxTotalLength { get; set; } = new UnitValueWriteDto();
    }

    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class CalibrationRodReadDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("id")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Id { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("material")]
        public int Material { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("serialNo")]
        [System.ComponentModel.DataAnnotations.Required]
        public string SerialNo { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("currentTag")]
        [System.ComponentModel.DataAnnotations.Required]
        public HardwareTagDto CurrentTag { get; set; } = new HardwareTagDto();

        [System.Text.Json.Serialization.JsonPropertyName("previousTags")]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<HardwareTagDto> PreviousTags { get; set; } = new System.Collections.ObjectModel.Collection<HardwareTagDto>();

        [System.Text.Json.Serialization.JsonPropertyName("apxTotalLength")]
        [System.ComponentModel.DataAnnotations.Required]
        public UnitValueReadDto ApxTotalLength { get; set; } = new UnitValueReadDto();
    }

    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class HardwareCollectionConstraintsReadDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("pretensionForce")]
        public UnitValueRangeReadDto PretensionForce { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("characteristicPretensionForce")]
        public UnitValueRangeReadDto CharacteristicPretensionForce { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedThreadedLength")]
        public UnitValueReadDto ExpectedThreadedLength { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("linearForceConstant")]
        public UnitValueReadDto LinearForceConstant { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedNumberOfBolts")]
        public int? ExpectedNumberOfBolts { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedBoltType")]
        public int? ExpectedBoltType { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedBoltMaterial")]
        public int? ExpectedBoltMaterial { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedBoltSize")]
        public int? ExpectedBoltSize { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("hardwareCollectionId")]
        public string HardwareCollectionId { get; set; }
    }

    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class HardwareCollectionConstraintsWriteDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("pretensionForce")]
        public UnitValueRangeWriteDto PretensionForce { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("characteristicPretensionForce")]
        public UnitValueRangeWriteDto CharacteristicPretensionForce { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedThreadedLength")]
        public UnitValueWriteDto ExpectedThreadedLength { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("linearForceConstant")]
        public UnitValueWriteDto LinearForceConstant { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedNumberOfBolts")]
        public int? ExpectedNumberOfBolts { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedBoltType")]
        public int? ExpectedBoltType { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedBoltMaterial")]
        public int? ExpectedBoltMaterial { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedBoltSize")]
        public int? ExpectedBoltSize { get; set; }
    }

    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class LocationDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("longitude")]
        [System.ComponentModel.DataAnnotations.Required]
        public UnitValueReadDto Longitude { get; set; } = new UnitValueReadDto();

        [System.Text.Json.Serialization.JsonPropertyName("latitude")]
        [System.ComponentModel.DataAnnotations.Required]
        public UnitValueReadDto Latitude { get; set; } = new UnitValueReadDto();
    }

    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class MeasurementAudit
    {
        [System.Text.Json.Serialization.JsonPropertyName("bolt")]
        public BoltReadDto Bolt { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("elongation")]
        public IElongationMeasurementReadDto Elongation { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("referenceMeasurement")]
        public IElongationMeasurementReadDto ReferenceMeasurement { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("calibration")]
        public IElongationMeasurementReadDto Calibration { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("calculatedLengthAtMeasuredC")]
        public UnitValueReadDto CalculatedLengthAtMeasuredC { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("sensorOffset")]
        public UnitValueReadDto SensorOffset { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("readingTofWithOffset")]
        public UnitValueReadDto ReadingTofWithOffset { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("readingTofWithOffsetNormalized")]
        public UnitValueReadDto ReadingTofWithOffsetNormalized { get; set; }
    }

    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class MeasurementReadingReadDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("readingDataSet")]
        [System.ComponentModel.DataAnnotations.Required]
        public ReadingDataSetDto ReadingDataSet { get; set; } = new ReadingDataSetDto();

        [System.Text.Json.Serialization.JsonPropertyName("quality")]
        [System.ComponentModel.DataAnnotations.Required]
        public QualityRatingDto Quality { get; set; } = new QualityRatingDto();

        [System.Text.Json.Serialization.JsonPropertyName("result")]
        [System.ComponentModel.DataAnnotations.Required]
        public UnitValueReadDto Result { get; set; } = new UnitValueReadDto();

        [System.Text.Json.Serialization.JsonPropertyName("settings")]
        [System.ComponentModel.DataAnnotations.Required]
        public ReadingSettingsReadDto Settings { get; set; } = new ReadingSettingsReadDto();

        [System.Text.Json.Serialization.JsonPropertyName("temperature")]
        [System.ComponentModel.DataAnnotations.Required]
        public UnitValueReadDto Temperature { get; set; } = new UnitValueReadDto();
    }

    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class MeasurementReadingWriteDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("readingDataSet")]
        public ReadingDataSetDto ReadingDataSet { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("quality")]
        public QualityRatingDto Quality { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("result")]
        public UnitValueWriteDto Result { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("settings")]
        public ReadingSettingsWriteDto Settings { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("temperature")]
        [System.ComponentModel.DataAnnotations.Required]
        public UnitValueWriteDto Temperature { get; set; } = new UnitValueWriteDto();
    }

    [GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ReadingSettingsReadDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("delay")]
        public UnitValueReadDto Delay { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("gain")]
        public UnitValueReadDto Gain { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("gate")]
        public UnitValueReadDto Gate { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("polarity")]
        public UnitValueReadDto Polarity { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("threshold")]
        public UnitValueReadDto Threshold { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("width")]
        public UnitValueReadDto Width { get; set; }
    }
}
