namespace BRALEREX.ElneRa.Http.Structure
{
    using System = global::System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BoltConnectionReadDtoTreeImpactedWithEntity 
    {
        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("createdRoots")]
        public System.Collections.Generic.ICollection<TreeNodeReadDto> CreatedRoots { get; set; } = new System.Collections.ObjectModel.Collection<TreeNodeReadDto>();

        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("modifiedRoots")]
        public System.Collections.Generic.ICollection<TreeNodeReadDto> ModifiedRoots { get; set; } = new System.Collections.ObjectModel.Collection<TreeNodeReadDto>();

        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("deletedRoots")]
        public System.Collections.Generic.ICollection<string> DeletedRoots { get; set; } = new System.Collections.ObjectModel.Collection<string>();

        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("entity")]
        public BoltConnectionReadDto Entity { get; set; } = new BoltConnectionReadDto();
    }

}

#pragma warning restore  1591
