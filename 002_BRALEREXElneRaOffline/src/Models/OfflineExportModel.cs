using BRALEREX.ElneRa.Offline.Queue;

namespace BRALEREX.ElneRa.Offline.Models;

/// <summary>
/// Data transfer object for exporting offline state
/// </summary>
public class OfflineExportModel
{
    /// <summary>
    /// ID of the user who created the export
    /// </summary>
    public string UserId { get; set; }
    
    /// <summary>
    /// ID of the organization the export is from
    /// </summary>
    public string OrganizationId { get; set; }
    
    /// <summary>
    /// Date and time the export was created
    /// </summary>
    public DateTimeOffset Date { get; set; }
    
    /// <summary>
    /// Version of the export format
    /// </summary>
    public string Version { get; set; } = "1.0.0";
    
    /// <summary>
    /// Collection of offline queue items to be restored
    /// </summary>
    public ICollection<OfflineRequestQueueItem> Queue { get; set; }
}
