namespace BRALEREX.ElneRa.Http.Structure
{
    using System = global::System;
    using System.Text.Json.Serialization;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class BoltConnectionReadDto 
    {
        /// <summary>
        /// The aggregated state.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("id")]
        public string Id { get; set; }

        /// <summary>
        /// The state information are for.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("aggregateId")]
        public string AggregateId { get; set; }

        /// <summary>
        /// The date and time when the aggregate was created as zoned ISO timestamp.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [System.Text.Json.Serialization.JsonPropertyName("createdAt")]
        public System.DateTimeOffset CreatedAt { get; set; }

        /// <summary>
        /// The user who created the aggregate.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("createdBy")]
        public string CreatedBy { get; set; }

        /// <summary>
        /// The user who updated the aggregate.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("updatedBy")]
        public string UpdatedBy { get; set; }

        /// <summary>
        /// The user who archived the aggregate.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("archivedBy")]
        public string? ArchivedBy { get; set; }

        /// <summary>
        /// The date and time when the aggregate was updated as zoned ISO timestamp.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("lastUpdatedAt")]
        public System.DateTimeOffset? LastUpdatedAt { get; set; }

        /// <summary>
        /// The date and time when the aggregate was archived as zoned ISO timestamp.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("archivedAt")]
        public System.DateTimeOffset? ArchivedAt { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("isArchived")]
        public bool IsArchived { get; set; }

        /// <summary>
        /// The name of the entity.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("name")]
        public string Name { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("organizationId")]
        public string OrganizationId { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("archivedFrom")]
        public ArchivedFromLocation? ArchivedFrom { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("directoryPosition")]
        public TreeNodePositionReadDto DirectoryPosition { get; set; } = new TreeNodePositionReadDto();

        [System.ComponentModel.DataAnnotations.Required]
        [System.Text.Json.Serialization.JsonPropertyName("boltConstraints")]
        public BoltConstraintsDto BoltConstraints { get; set; } = new BoltConstraintsDto();
    }

}

#pragma warning restore  1591
