#pragma warning disable 1591

namespace BRALEREX.ElneRa.Http.WorkFileImport {
    using System = global::System;


    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum ActionEnum
    {

        [System.Runtime.Serialization.EnumMember(Value = @"none")]
        None = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"boltRegistration")]
        BoltRegistration = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"boltUnassignment")]
        BoltUnassignment = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"boltTagReplacement")]
        BoltTagReplacement = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"calibrationRodTagReplacement")]
        CalibrationRodTagReplacement = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"sensorTagReplacement")]
        SensorTagReplacement = 5,

        [System.Runtime.Serialization.EnumMember(Value = @"boltReferenceMeasurement")]
        BoltReferenceMeasurement = 6,

        [System.Runtime.Serialization.EnumMember(Value = @"calibrationRodReferenceMeasurement")]
        CalibrationRodReferenceMeasurement = 7,

        [System.Runtime.Serialization.EnumMember(Value = @"sensorCalibration")]
        SensorCalibration = 8,

        [System.Runtime.Serialization.EnumMember(Value = @"boltAssignment")]
        BoltAssignment = 9,

        [System.Runtime.Serialization.EnumMember(Value = @"boltElongationMeasurement")]
        BoltElongationMeasurement = 10,

    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public enum CompensatingAction
    {

        [System.Runtime.Serialization.EnumMember(Value = @"manuelResolve")]
        ManuelResolve = 0,

        [System.Runtime.Serialization.EnumMember(Value = @"moveToEarliestAvailable")]
        MoveToEarliestAvailable = 1,

        [System.Runtime.Serialization.EnumMember(Value = @"moveToEnd")]
        MoveToEnd = 2,

        [System.Runtime.Serialization.EnumMember(Value = @"restoreBoltConnection")]
        RestoreBoltConnection = 3,

        [System.Runtime.Serialization.EnumMember(Value = @"useOtherBoltConnection")]
        UseOtherBoltConnection = 4,

        [System.Runtime.Serialization.EnumMember(Value = @"invalidateTag")]
        InvalidateTag = 5,

    }


    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public interface IWorkFileImportApi
    {

        System.Threading.Tasks.Task<WorkFileFullResponseDto> UploadWorkFileAsync(string tenantId, FileParameter file = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<WorkFileSimpleResponseDtoPageDto> GetWorkFilesAsync(string tenantId, string sortBy = null, bool? ascending = null, System.DateTimeOffset? uploadedAtFrom = null, System.DateTimeOffset? uploadedAtTo = null, System.DateTimeOffset? generatedAtFrom = null, System.DateTimeOffset? generatedAtTo = null, WorkFileStatuses? status = null, int? skip = null, int? take = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<WorkFileFullResponseDto> GetWorkFileByIdAsync(string id, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<WorkFileConflictResponseDto>> GetWorkFileConflictsAsync(string id, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<WorkFileConflictResponseDto> GetWorkFileConflictByIdAsync(string id, string conflictId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<WorkFileConflictResponseDto> GetWorkFileConflictByActionIdAsync(string id, string actionId, string tenantId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<WorkFileConflictResponseDto> ResolveWorkFileConflictAsync(string id, string conflictId, string tenantId, ResolveWorkFileConflictRequestDto body = null, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<FileResponse> DownloadWorkFileAsync(string id, string tenantId, System.Threading.CancellationToken cancellationToken = default);

    }

}
