/*
 * Contract for serializing a header and an async sequence of action lines into an output stream.
 */
using BRALEREX.ElneRa.WorkFileImport.Writer.Models;

namespace BRALEREX.ElneRa.WorkFileImport.Writer;

public interface IWorkFileWriter
{
    Task WriteAsync(
            Stream output,
            FileFormatHeader header,
            IAsyncEnumerable<FileFormatLine> lines,
            CancellationToken ct = default);
}
