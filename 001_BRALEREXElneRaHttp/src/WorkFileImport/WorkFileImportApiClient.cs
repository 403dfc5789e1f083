using System;
using System.Buffers;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.Dynamic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;

namespace BRALEREX.ElneRa.Http.WorkFileImport
{
    /// <summary>
    /// Compensating action applied to resolve a conflict.
    /// </summary>
    [GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ConflictResolutionResponseDto
    {
        [JsonPropertyName("compensatingAction")]
        [JsonConverter(typeof(JsonStringEnumConverter<CompensatingAction>))]
        public CompensatingAction CompensatingAction { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("parameters")]
        public System.Collections.Generic.IDictionary<string, string> Parameters { get; set; }
    }

    [GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class ResolveWorkFileConflictRequestDto
    {
        [JsonPropertyName("compensatingAction")]
        [JsonConverter(typeof(JsonStringEnumConverter<CompensatingAction>))]
        public CompensatingAction CompensatingAction { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("parameters")]
        public System.Collections.Generic.IDictionary<string, string> Parameters { get; set; }
    }

    /// <summary>
    /// Represents a conflict that was detected during work file import.
    /// </summary>
    [GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class WorkFileConflictResponseDto
    {
        [JsonPropertyName("conflictId")]
        public string ConflictId { get; set; }

        [JsonPropertyName("actionId")]
        public string ActionId { get; set; }

        [JsonPropertyName("conflictingLine")]
        public ActionLineResponseDto ConflictingLine { get; set; }

        /// <summary>
        /// Type of conflict.
        /// </summary>
        [JsonPropertyName("type")]
        [JsonConverter(typeof(JsonStringEnumConverter<ConflictType>))]
        public ConflictType Type { get; set; }

        [JsonPropertyName("occurredAtUtc")]
        public System.DateTimeOffset OccurredAtUtc { get; set; }

        /// <summary>
        /// Compensating action applied to resolve a conflict.
        /// </summary>
        [JsonPropertyName("resolution")]
        public ConflictResolutionResponseDto Resolution { get; set; }
    }

    /// <summary>
    /// Represents a work file with basic metadata about the file, the actions, and the conflicts.
    /// </summary>
    [GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class WorkFileSimpleResponseDto
    {
        /// <summary>
        /// Unique ID in the format of a UUIDv7.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("id")]
        [System.ComponentModel.DataAnnotations.Required]
        public string Id { get; set; }

        /// <summary>
        /// Unique ID for the tenant that this file belongs to.
        /// </summary>
        [System.Text.Json.Serialization.JsonPropertyName("tenantId")]
        [System.ComponentModel.DataAnnotations.Required]
        public string TenantId { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("generatedAt")]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset GeneratedAt { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("generatedBy")]
        [System.ComponentModel.DataAnnotations.Required]
        public string GeneratedBy { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("uploadedAt")]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public System.DateTimeOffset UploadedAt { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("uploadedBy")]
        [System.ComponentModel.DataAnnotations.Required]
        public string UploadedBy { get; set; }

        [System.Text.Json.Serialization.JsonPropertyName("status")]
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        [JsonConverter(typeof(JsonStringEnumConverter<WorkFileStatuses>))]
        public WorkFileStatuses Status { get; set; }

        [JsonPropertyName("totalRecords")]
        public long TotalRecords { get; set; }

        /// <summary>
        /// Calculated count of actions already applied to files in DiscStorages based on the current status.
        /// </summary>
        [JsonPropertyName("processedRecords")]
        public long ProcessedRecords { get; set; }

        [System.Text.Json.Serialization.JsonIgnore]
        public string ProgressText
        {
            get
            {
                var processedActions = FirstPositive(
                    ProcessedRecords,
                    ReadLong("actionsProcessed"),
                    ReadLong("processedActions"),
                    ReadLong("progress", "actionsProcessed"),
                    ReadLong("progress", "processedRecords"));
                var totalActions = FirstPositive(
                    TotalRecords,
                    ReadLong("recordCount"),
                    ReadLong("totalRecordCount"),
                    ReadLong("totalActions"),
                    ReadLong("manifest", "totals", "recordCount"),
                    ReadLong("totals", "recordCount"));

                if (totalActions <= 0 && UnresolvedConflicts?.Count > 0)
                {
                    totalActions = processedActions + UnresolvedConflicts.Count;
                }

                return $"{processedActions}/{totalActions}";
            }
        }

        [System.Text.Json.Serialization.JsonIgnore]
        public string UnresolvedConflictCountText
        {
            get
            {
                var unresolvedConflictCount = UnresolvedConflicts?.Count ?? 0;
                return unresolvedConflictCount.ToString();
            }
        }

        private static long FirstPositive(params long[] values)
        {
            foreach (var value in values)
            {
                if (value > 0)
                {
                    return value;
                }
            }

            return 0;
        }

        private long ReadLong(params string[] path)
        {
            if (AdditionalProperties == null || path.Length == 0 || !AdditionalProperties.TryGetValue(path[0], out var element))
            {
                return 0;
            }

            for (var i = 1; i < path.Length; i++)
            {
                if (element.ValueKind != JsonValueKind.Object || !element.TryGetProperty(path[i], out element))
                {
                    return 0;
                }
            }

            return element.ValueKind switch
            {
                JsonValueKind.Number when element.TryGetInt64(out var number) => number,
                JsonValueKind.String when long.TryParse(element.GetString(), out var number) => number,
                _ => 0
            };
        }

        [System.Text.Json.Serialization.JsonPropertyName("unresolvedConflicts")]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<WorkFileConflictResponseDto> UnresolvedConflicts { get; set; } = new System.Collections.ObjectModel.Collection<WorkFileConflictResponseDto>();

        [System.Text.Json.Serialization.JsonExtensionData]
        public IDictionary<string, JsonElement> AdditionalProperties { get; set; } = new Dictionary<string, JsonElement>();
    }

    /// <summary>
    /// File parameter that can safely create a fresh stream for each retry attempt.
    /// </summary>
    public sealed class ReplayableFileParameter : FileParameter, IApiAttemptArgument, IDisposable
    {
        private readonly Func<Stream> streamFactory;
        private int initialStreamUsed;

        public ReplayableFileParameter(Func<Stream> streamFactory, string fileName, string contentType)
            : base(CreateStream(streamFactory), fileName, contentType)
        {
            this.streamFactory = streamFactory;
        }

        object IApiAttemptArgument.CreateArgumentForAttempt()
        {
            if (Interlocked.Exchange(ref initialStreamUsed, 1) == 0)
            {
                return this;
            }

            return new FileParameter(CreateStream(streamFactory), FileName, ContentType);
        }

        public void Dispose()
        {
            Data.Dispose();
        }

        private static Stream CreateStream(Func<Stream> streamFactory)
        {
            ArgumentNullException.ThrowIfNull(streamFactory);

            return streamFactory()
                ?? throw new InvalidOperationException("The work file stream factory returned null.");
        }
    }
}
