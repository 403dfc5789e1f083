using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BRALEREX.ElneRa.Http.TaggedHardware {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class SensorReadDto
    {
        /// <summary>
        /// Gets the primary identifier for the sensor.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("id")]

        public string Id { get; set; }

        /// <summary>
        /// Gets the identifier for the aggregate root this entity belongs to.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("aggregateId")]

        public string AggregateId { get; set; }

        /// <summary>
        /// Gets the manufacturer-assigned serial number.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("serialNo")]

        public string SerialNo { get; set; }

        /// <summary>
        /// Gets the total number of measurements used to calculate the average bolt stretch.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("numberOfMeasurementsUsed")]

        public int NumberOfMeasurementsUsed { get; set; }

        /// <summary>
        /// Gets the size of the sensor.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("size")]

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
[System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumConverter<SensorSize>))]

        public SensorSize Size { get; set; }

        /// <summary>
        /// Gets the frequency at which the sensor is configured to measure a bolt.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("frequency")]

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
[System.Text.Json.Serialization.JsonConverter(typeof(System.Text.Json.Serialization.JsonStringEnumConverter<SensorFrequency>))]

        public SensorFrequency Frequency { get; set; }

        /// <summary>
        /// Gets the tags that were created and then replaced by the current tag on the sensor.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("previousTags")]

        public System.Collections.Generic.ICollection<TraceabilityTagDto> PreviousTags { get; set; }
        
        [System.Text.Json.Serialization.JsonPropertyName("currentTag")]

        [System.ComponentModel.DataAnnotations.Required]
        public TraceabilityTagDto CurrentTag { get; set; } = new TraceabilityTagDto();

        /// <summary>
        /// Gets the timestamp at which the entity was created.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("createdAt")]

        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset CreatedAt { get; set; }

        /// <summary>
        /// Gets the timestamp at which the entity was last updated.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("lastUpdatedAt")]

        public System.DateTimeOffset? LastUpdatedAt { get; set; }

        /// <summary>
        /// Gets the timestamp at which the entity was archived.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("archivedAt")]

        public System.DateTimeOffset? ArchivedAt { get; set; }

        /// <summary>
        /// Gets a value indicating whether the entity has been archived.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("isArchived")]
        public bool IsArchived { get; set; }

        /// <summary>
        /// Gets the staff id of who created the entity.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("createdBy")]

        public string CreatedBy { get; set; }

        /// <summary>
        /// Gets the staff id of who last updated the entity.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("updatedBy")]

        public string UpdatedBy { get; set; }

        /// <summary>
        /// Gets the staff id of who archived the entity.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("archivedBy")]

        public string ArchivedBy { get; set; }

        /// <summary>
        /// Gets the timestamp at which the entity was last used.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("lastUsedAt")]

        public System.DateTimeOffset? LastUsedAt { get; set; }

        /// <summary>
        /// Gets the staff id of who last used the entity.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("lastUsedBy")]

        public string LastUsedBy { get; set; }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class SensorSettingsDto
    {
        [System.Text.Json.Serialization.JsonPropertyName("sizes")]

        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<SensorSizeSettingDto> Sizes { get; set; } = new System.Collections.ObjectModel.Collection<SensorSizeSettingDto>();

        [System.Text.Json.Serialization.JsonPropertyName("frequencies")]

        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<SensorFrequencySettingDto> Frequencies { get; set; } = new System.Collections.ObjectModel.Collection<SensorFrequencySettingDto>();
    }

}
