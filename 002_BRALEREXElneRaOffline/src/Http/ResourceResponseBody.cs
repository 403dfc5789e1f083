/*
 * Shape of a successful sync response; its Id is returned as the external id.
 */
namespace BRALEREX.ElneRa.Offline.Http;

public class ResourceResponseBody
{
    public string Id { get; set; }
}
