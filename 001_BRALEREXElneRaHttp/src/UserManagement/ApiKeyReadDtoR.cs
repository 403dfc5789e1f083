namespace BRALEREX.ElneRa.Http.UserManagement
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Text.Json;
    using System.Text.Json.Serialization;

    
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class ApiKeyReadDto 
    {
        [JsonPropertyName("id")]
        public string? Id { get; set; }
    
        [JsonPropertyName("sanitizedSecret")]
        public string? SanitizedSecret { get; set; }
    
        [JsonPropertyName("name")]
        public string? Name { get; set; }
    
        [JsonPropertyName("keyIdentity")]
        public string? KeyIdentity { get; set; }
    
        [JsonPropertyName("ipWhitelist")]
        public System.Collections.Generic.ICollection<string>? IpWhitelist { get; set; }
    
        [JsonPropertyName("issuedAt")]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset IssuedAt { get; set; }
    
        [JsonPropertyName("expiresAt")]
        public System.DateTimeOffset? ExpiresAt { get; set; }
    
        [JsonPropertyName("tenantId")]
        public string? TenantId { get; set; }
    
        [JsonPropertyName("createBy")]
        public string? CreateBy { get; set; }
    
        [JsonPropertyName("lastUsedAt")]
        public System.DateTimeOffset? LastUsedAt { get; set; }
    
        [JsonPropertyName("lastRotatedAt")]
        public System.DateTimeOffset? LastRotatedAt { get; set; }
    
        [JsonPropertyName("revokedAt")]
        public System.DateTimeOffset? RevokedAt { get; set; }
    
        [JsonPropertyName("permissionScope")]
        public System.Collections.Generic.ICollection<string>? PermissionScope { get; set; }

        [JsonPropertyName("ephemeralSecret")]
        public string? EphemeralSecret { get; set; }
    
        [JsonPropertyName("lastUsedIp")]
        public string? LastUsedIp { get; set; }
        
        [JsonPropertyName("rotatedBy")]
        public string? RotatedBy { get; set; }
    
        [JsonPropertyName("revokedBy")]
        public string? RevokedBy { get; set; }
    
    }

}
