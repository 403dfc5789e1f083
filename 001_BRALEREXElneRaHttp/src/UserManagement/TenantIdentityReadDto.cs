namespace BRALEREX.ElneRa.Http.UserManagement
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Text.Json;
    using System.Text.Json.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class TenantIdentityReadDto 
    {
        [JsonPropertyName("tenantId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string? TenantId { get; set; }
    
        [JsonPropertyName("alias")]
        [System.ComponentModel.DataAnnotations.Required]
        public string? Alias { get; set; }
    
        [JsonPropertyName("vatNo")]
        [System.ComponentModel.DataAnnotations.Required]
        public string? VatNo { get; set; }
    
        [JsonPropertyName("createdAt")]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset CreatedAt { get; set; }
    
        [JsonPropertyName("createdBy")]
        [System.ComponentModel.DataAnnotations.Required]
        public string? CreatedBy { get; set; }
    
        [JsonPropertyName("lastUpdatedAt")]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset LastUpdatedAt { get; set; }
    
        [JsonPropertyName("lastUpdatedBy")]
        [System.ComponentModel.DataAnnotations.Required]
        public string? LastUpdatedBy { get; set; }
    
        [JsonPropertyName("archivedAt")]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset ArchivedAt { get; set; }
    
        [JsonPropertyName("archivedBy")]
        [System.ComponentModel.DataAnnotations.Required]
        public string? ArchivedBy { get; set; }
    
    }

}
