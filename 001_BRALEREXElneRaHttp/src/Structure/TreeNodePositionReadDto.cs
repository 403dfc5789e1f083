namespace BRALEREX.ElneRa.Http.Structure
{
    using System = global::System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class TreeNodePositionReadDto 
    {
        /// <summary>
        /// The index relative to siblings.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("index")]
        public int Index { get; set; }

        /// <summary>
        /// The root identifier relative to the node.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("rootId")]
        public string RootId { get; set; }

        /// <summary>
        /// The id path relative to the node.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("idPath")]
        public string IdPath { get; set; }

        /// <summary>
        /// The name path relative to the node.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("namePath")]
        public string NamePath { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("parent")]
        public TreeNodeReferenceDto? Parent { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("isLeaf")]
        public bool IsLeaf { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("isRoot")]
        public bool IsRoot { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("siblings")]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<TreeNodeReferenceDto> Siblings { get; set; } = new System.Collections.ObjectModel.Collection<TreeNodeReferenceDto>();

        [System.Text.Json.Serialization.JsonPropertyName("children")]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<TreeNodeReferenceDto> Children { get; set; } = new System.Collections.ObjectModel.Collection<TreeNodeReferenceDto>();
    }

}

#pragma warning restore  1591
