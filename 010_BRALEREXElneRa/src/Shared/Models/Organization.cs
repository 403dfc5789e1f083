/*
 * Organization record with id, name and a selection flag.
 */
namespace BRALEREX.ElneRa.Shared.Models;

public class Organization
{
    public string Id { get; set; }
    public string Name { get; set; }
    public bool IsSelected { get; set; }
}
