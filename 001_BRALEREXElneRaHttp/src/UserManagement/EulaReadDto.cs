namespace BRALEREX.ElneRa.Http.UserManagement
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Text.Json;
    using System.Text.Json.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class EulaReadDto 
    {
        [JsonPropertyName("id")]
        [System.ComponentModel.DataAnnotations.Required]
        public string? Id { get; set; }
    
        [JsonPropertyName("effectiveDate")]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset EffectiveDate { get; set; }
    
        [JsonPropertyName("base64")]
        [System.ComponentModel.DataAnnotations.Required]
        public string? Base64 { get; set; }
    
        [JsonPropertyName("contentType")]
        [System.ComponentModel.DataAnnotations.Required]
        public string? ContentType { get; set; }
    
        [JsonPropertyName("language")]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(JsonStringEnumConverter<SupportedLanguageISO6391>))]
        public SupportedLanguageISO6391 Language { get; set; }
    
    }

}
