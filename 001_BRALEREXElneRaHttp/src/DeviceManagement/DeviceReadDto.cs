using System.CodeDom.Compiler;

namespace BRALEREX.ElneRa.Http.DeviceManagement;

[GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
public partial class DeviceReadDto
{
    [System.Text.Json.Serialization.JsonPropertyName("id")]
    [System.ComponentModel.DataAnnotations.Required]
    public string Id { get; set; }

    [System.Text.Json.Serialization.JsonPropertyName("serialNumber")]
    [System.ComponentModel.DataAnnotations.Required]
    public string SerialNumber { get; set; }

    [System.Text.Json.Serialization.JsonPropertyName("type")]
    [System.ComponentModel.DataAnnotations.Required]
    public string Type { get; set; }

    [System.Text.Json.Serialization.JsonPropertyName("hardwareVersion")]
    [System.ComponentModel.DataAnnotations.Required]
    public string HardwareVersion { get; set; }

    [System.Text.Json.Serialization.JsonPropertyName("softwareVersion")]
    [System.ComponentModel.DataAnnotations.Required]
    public string SoftwareVersion { get; set; }

}
