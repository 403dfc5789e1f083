/*
 * Tests the gauge's text protocol helpers with inline data. It covers how a command and its
 * arguments are written, when a text or waveform reply counts as complete, and how polarity
 * replies are read. Every case is a pure static call, so no port or device is involved.
 */
using System.Text;
using BRALEREX.ElneRa.Components.Hardware.MultiMax;
using BRALEREX.ElneRa.Hardware;
using BRALEREX.ElneRa.Hardware.Quality;

namespace BRALEREX.ElneRa.Tests.Hardware;

public class MultiMaxProtocolTests
{
    [Theory]
    [InlineData(MultiMaxCommand.Range, new object[] { "12.5" }, "RANGE 12.5\r\n")]
    [InlineData(MultiMaxCommand.Temp, new object[] { "?" }, "TEMP ?\r\n")]
    [InlineData(MultiMaxCommand.Limits, new object[] { 1, 2 }, "LIMITS 1 2\r\n")]
    // A missing argument is sent as the query mark, an extra one is dropped.
    [InlineData(MultiMaxCommand.Limits, new object[] { 1 }, "LIMITS 1 ?\r\n")]
    [InlineData(MultiMaxCommand.Gain, new object[] { 20, 30 }, "GAIN 20\r\n")]
    [InlineData(MultiMaxCommand.About, new object[0], "ABOUT \r\n")]
    public void Commands_are_written_in_the_gauge_text_format(MultiMaxCommand command, object[] arguments, string expected)
    {
        // The output is the upper-case command name, a space, the arguments joined by spaces, then
        // CRLF. The number of arguments a command takes decides whether "?" fills a gap or an
        // extra argument is dropped. LIMITS takes two and GAIN takes one. ABOUT with no argument
        // still keeps its trailing space.
        Assert.Equal(expected, command.GetCommandString(arguments));
    }

    [Theory]
    [InlineData("12.5\r\nOK\r\n", "12.5")]
    [InlineData("OK\r\n", "")]
    [InlineData("a\r\nb\r\nOK\r\nlate", "a\r\nb")]
    // OK only ends a reply as a line of its own; an unfinished reply is not a reply yet.
    [InlineData("TOOK\r\n", null)]
    [InlineData("12.5\r\n", null)]
    public void Text_replies_end_at_the_OK_line(string received, string? reply)
    {
        // The method returns true only once a line that is exactly OK has arrived. The body is the
        // text before that line, without its last CRLF, and anything after the OK line is left
        // out. "TOOK" does not count as an OK line.
        Assert.Equal(reply is not null, SerialService.TryExtractOkTerminatedText(received, out var body));
        Assert.Equal(reply, body);
    }

    [Theory]
    [InlineData("\u0001\u0002OK\r\n", true)]
    [InlineData("\u0001OK\r\n\u0002", false)]
    [InlineData("K\r\n", false)]
    public void Waveform_replies_are_complete_when_the_bytes_end_in_OK(string received, bool complete)
    {
        // The bytes must end in OK plus CRLF. An OK line followed by more bytes is not yet
        // complete.
        Assert.Equal(complete, SerialService.EndsWithOkTerminator(Encoding.UTF8.GetBytes(received)));
    }

    [Theory]
    [InlineData("1", true, true)]
    [InlineData("NEGATIVE", true, false)]
    [InlineData("true", true, true)]
    [InlineData("+1", false, false)]
    public void Polarity_replies_are_read_in_every_factory_encoding(string reply, bool recognised, bool positive)
    {
        // "1" and "true" read as positive and "NEGATIVE" as negative. "+1" is not recognised, and
        // isPositive is then false.
        Assert.Equal(recognised, MultiMaxPolarity.TryParse(reply, out var isPositive));
        Assert.Equal(positive, isPositive);
    }
}
