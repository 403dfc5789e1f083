/*
 * Tests the work-file writer by building a header and action lines with WorkFileContentFactory and
 * streaming them through an async sequence into a MemoryStream. The bytes are then parsed back as
 * newline-separated JSON objects. A second test checks that a rejected header throws before
 * anything reaches the stream.
 */
using System.Text;
using System.Text.Json;
using BRALEREX.ElneRa.WorkFileImport.Writer;
using BRALEREX.ElneRa.WorkFileImport.Writer.Models;

namespace BRALEREX.ElneRa.Tests.WorkFile;

public class WorkFileWriterTests
{
    /// <summary>
    /// Wraps fixed lines in an async sequence, since WriteAsync takes one; awaiting a completed
    /// task makes this a valid async iterator without adding any delay.
    /// </summary>
    private static async IAsyncEnumerable<FileFormatLine> Lines(params FileFormatLine[] lines)
    {
        foreach (var line in lines) yield return line;
        await Task.CompletedTask;
    }

    [Fact]
    public async Task TwoActionsAreWrittenAsHeaderAndOneJsonLineEach()
    {
        // Uses a +02:00 offset because generatedAt is expected in UTC: 05:06:07+02:00 becomes
        // 03:06:07.000Z.
        var at = new DateTimeOffset(2026, 3, 4, 5, 6, 7, TimeSpan.FromHours(2));
        var header = WorkFileContentFactory.CreateWorkFileHeader("tenant-1", "user-1", generatedAt: at);
        var replace = WorkFileContentFactory.CreateWorkFileActionLine(ActionEnum.BoltTagReplacement, new BoltTagReplacementPayload(new TraceabilityTagPayload("E004")), "user-1", "bolt-7", at);
        var unassign = WorkFileContentFactory.CreateWorkFileActionLine(ActionEnum.BoltUnassignment, new BoltUnassignmentPayload(), "user-1", null, at);

        using var stream = new MemoryStream();
        await new WorkFileWriter().WriteAsync(stream, header, Lines(replace, unassign));

        var bytes = stream.ToArray();
        // Checks that the output does not begin with a UTF-8 byte-order mark.
        Assert.NotEqual(0xEF, bytes[0]);
        var lines = Encoding.UTF8.GetString(bytes).Split('\n');
        // Three lines, each ending in '\n', split into four parts, the last one empty.
        Assert.Equal(4, lines.Length);
        Assert.Equal("", lines[3]);

        using var head = JsonDocument.Parse(lines[0]);
        Assert.Equal("tenant-1", head.RootElement.GetProperty("tenantId").GetString());
        Assert.Equal("2026-03-04T03:06:07.000Z", head.RootElement.GetProperty("generatedAt").GetString());

        using var first = JsonDocument.Parse(lines[1]);
        Assert.Equal("boltTagReplacement", first.RootElement.GetProperty("action").GetString());
        Assert.Equal("E004", first.RootElement.GetProperty("payload").GetProperty("nextTag").GetProperty("tagId").GetString());
        Assert.StartsWith(WorkFileConst.LocalPrefix, first.RootElement.GetProperty("localId").GetString());

        using var second = JsonDocument.Parse(lines[2]);
        Assert.Equal("boltUnassignment", second.RootElement.GetProperty("action").GetString());
        // The unassignment was given a null entity id, so the property must be left out rather
        // than written as null.
        Assert.False(second.RootElement.TryGetProperty("entityId", out _));
    }

    [Fact]
    public async Task ABadHeaderLeavesTheStreamEmpty()
    {
        var header = WorkFileContentFactory.CreateWorkFileHeader("tenant-1", "user-1");
        // A whitespace-only GeneratedBy must make the writer reject the header; a stream length of
        // 0 shows it is rejected before any byte is written.
        header.GeneratedBy = " ";
        using var stream = new MemoryStream();
        await Assert.ThrowsAsync<ArgumentException>(() => new WorkFileWriter().WriteAsync(stream, header, Lines()));
        Assert.Equal(0, stream.Length);
    }
}
