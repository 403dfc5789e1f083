/*
 * Titled, time-stamped flow activities. The base constructor stamps the current local time, and
 * the numbered subclass then replaces that with the date it is given.
 */
namespace BRALEREX.ElneRa.Shared.Models;

public class NumberedFlowActivity : FlowActivity
{
    public NumberedFlowActivity(int number, string title, DateTimeOffset date) : base(title)
    {
        Date = date;
        Number = number;
    }

    public int Number { get; set; }
}

public class FlowActivity
{
    public FlowActivity(string title)
    {
        Date = DateTime.Now;
        Title = title;
    }

    public DateTimeOffset Date { get; set; }
    public string Title { get; set; }
}
