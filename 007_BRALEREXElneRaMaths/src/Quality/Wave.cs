namespace BRALEREX.ElneRa.Maths.Quality;

/// <summary>
/// One half-wave of a waveform: the run of points on one side of the zero line, with its peak and
/// the share of its points that touch the clip.
/// </summary>
public sealed class Wave
{
	public ElneRaMath.Vector2Point Start { get; set; }
	public ElneRaMath.Vector2Point Stop { get; set; }
	public ElneRaMath.Vector2Point Peak { get; set; }
	public double OverGainRatio { get; set; }
	public double DifferentiatedWidth { get; set; }
	public double Width => Stop.X - Start.X;
}
