using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace BRALEREX.ElneRa.Http.ProjectManagement
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class CreateLocationDto 
    {
        [System.Text.Json.Serialization.JsonPropertyName("rootId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string RootId { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("parentId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ParentId { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("index")]
        public int? Index { get; set; }
    

    }

}

namespace BRALEREX.ElneRa.Http.ProjectManagement
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class DirectoryEntryNodeDto 
    {
        [System.Text.Json.Serialization.JsonPropertyName("id")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Id { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("referenceId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ReferenceId { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("referenceType")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ReferenceType { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("isLeaf")]
        public bool IsLeaf { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("displayName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string DisplayName { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("index")]
        public int Index { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("path")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Path { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("idPath")]
        [System.ComponentModel.DataAnnotations.Required]
        public string IdPath { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("rootId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string RootId { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("children")]
        public System.Collections.Generic.ICollection<DirectoryEntryNodeDto> Children { get; set; }
    

    }

}

namespace BRALEREX.ElneRa.Http.ProjectManagement
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.3.0.0 (NJsonSchema v11.2.0.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class DirectoryEntryRootReadDto 
    {
        [System.Text.Json.Serialization.JsonPropertyName("id")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Id { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("referenceId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ReferenceId { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("referenceType")]
        [System.ComponentModel.DataAnnotations.Required]
        public string ReferenceType { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("isLeaf")]
        public bool IsLeaf { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("displayName")]
        [System.ComponentModel.DataAnnotations.Required]
        public string DisplayName { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("index")]
        public int Index { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("path")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Path { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("idPath")]
        [System.ComponentModel.DataAnnotations.Required]
        public string IdPath { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("rootId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string RootId { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("children")]
        public System.Collections.Generic.ICollection<DirectoryEntryNodeDto> Children { get; set; }
    
        [System.Text.Json.Serialization.JsonPropertyName("organization")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Organization { get; set; }
    

    }

}
