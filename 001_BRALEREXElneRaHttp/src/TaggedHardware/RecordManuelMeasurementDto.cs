#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended."
#pragma warning disable 114 // Disable "CS0114 'RecordingResult.ToJson()' hides inherited member 'dtoBase.ToJson()'. To make the current member override that implementation, add the override keyword. Otherwise add the new keyword."
#pragma warning disable 472 // Disable "CS0472 The result of the expression is always 'false' since a value of type 'Int32' is never equal to 'null' of type 'Int32?'
#pragma warning disable 612 // Disable "CS0612 '...' is obsolete"
#pragma warning disable 1573 // Disable "CS1573 Parameter '...' has no matching param tag in the XML comment for ...
#pragma warning disable 1591 // Disable "CS1591 Missing XML comment for publicly visible type or member ..."
#pragma warning disable 8073 // Disable "CS8073 The result of the expression is always 'false' since a value of type 'T' is never equal to 'null' of type 'T?'"
#pragma warning disable 3016 // Disable "CS3016 Arrays as attribute arguments is not CLS-compliant"
#pragma warning disable 8603 // Disable "CS8603 Possible null reference return"

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace BRALEREX.ElneRa.Http.TaggedHardware
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class RecordManuelMeasurementDto
    {
        [JsonPropertyName("basedOnMeasurementId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string BasedOnMeasurementId { get; set; }
        [JsonPropertyName("comment")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Comment { get; set; }
        [JsonPropertyName("newResult")]
        public double NewResult { get; set; }
        [JsonPropertyName("nextMeasurementType")]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(JsonStringEnumConverter<MeasurementType>))]
        public MeasurementType NextMeasurementType { get; set; }
        public RecordManuelMeasurementDto() { }
    }
}
