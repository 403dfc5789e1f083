using System.CodeDom.Compiler;

namespace BRALEREX.ElneRa.Http.DeviceManagement;

[GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
public partial class SensorPutDto
{
    [System.Text.Json.Serialization.JsonPropertyName("serialNo")]
    [System.ComponentModel.DataAnnotations.Required]
    public string SerialNo { get; set; }

    [System.Text.Json.Serialization.JsonPropertyName("size")]
    [System.ComponentModel.DataAnnotations.Required]
    public string Size { get; set; }

    [System.Text.Json.Serialization.JsonPropertyName("frequency")]
    [System.ComponentModel.DataAnnotations.Required]
    public string Frequency { get; set; }

}
