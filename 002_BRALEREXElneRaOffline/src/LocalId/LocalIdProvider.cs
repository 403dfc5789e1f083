/*
 * Supplies new local ids and the prefix that marks an id as local.
 */
using BRALEREX.ElneRa.WorkFileImport.Writer;

namespace BRALEREX.ElneRa.Offline.LocalId;

public static class LocalIdProvider
{
    public const string LocalIdPrefix = "Local|";

    public static string NewId() => WorkFileContentFactory.LocalId;
}
