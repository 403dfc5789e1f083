namespace BRALEREX.ElneRa.Http.Structure
{
    using System = global::System;
    using System.Text.Json.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BoltConstraintsDto 
    {
        [System.Text.Json.Serialization.JsonPropertyName("pretensionForceMaxKn")]
        public double? PretensionForceMaxKn { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("pretensionForceMinKn")]
        public double? PretensionForceMinKn { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("characteristicPretensionForceMinKn")]
        public double? CharacteristicPretensionForceMinKn { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedNominalLengthMm")]
        public double? ExpectedNominalLengthMm { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("springConstantKnMm")]
        public double? SpringConstantKnMm { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedNumberOfBolts")]
        public int? ExpectedNumberOfBolts { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedBoltType")]
        [System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter<BoltType>))]
        public BoltType ExpectedBoltType { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedBoltMaterial")]
        [System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter<Material>))]
        public Material ExpectedBoltMaterial { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("expectedBoltSize")]
        [System.Text.Json.Serialization.JsonConverter(typeof(JsonStringEnumConverter<BoltDiameter>))]
        public BoltDiameter ExpectedBoltSize { get; set; }
    }

}

#pragma warning restore  1591
