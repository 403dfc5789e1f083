using System.Collections.ObjectModel;
using System.CodeDom.Compiler;

namespace BRALEREX.ElneRa.Http.DeviceManagement;

[GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
public partial class SensorReadDto
{
    [System.Text.Json.Serialization.JsonPropertyName("id")]
    [System.ComponentModel.DataAnnotations.Required]
    public string Id { get; set; }

    [System.Text.Json.Serialization.JsonPropertyName("serialNo")]
    [System.ComponentModel.DataAnnotations.Required]
    public string SerialNo { get; set; }

    [System.Text.Json.Serialization.JsonPropertyName("size")]
    [System.ComponentModel.DataAnnotations.Required]
    public string Size { get; set; }

    [System.Text.Json.Serialization.JsonPropertyName("frequency")]
    [System.ComponentModel.DataAnnotations.Required]
    public string Frequency { get; set; }

    [System.Text.Json.Serialization.JsonPropertyName("currentTag")]
    [System.ComponentModel.DataAnnotations.Required]
    public HardwareTagDto CurrentTag { get; set; } = new HardwareTagDto();

    [System.Text.Json.Serialization.JsonPropertyName("previousTags")]
    [System.ComponentModel.DataAnnotations.Required]
    public System.Collections.Generic.ICollection<HardwareTagDto> PreviousTags { get; set; } = new System.Collections.ObjectModel.Collection<HardwareTagDto>();

}
