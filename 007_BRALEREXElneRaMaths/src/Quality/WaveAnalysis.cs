namespace BRALEREX.ElneRa.Maths.Quality;

public static class WaveAnalysis
{
	/// <summary>
	/// Differentiates the wave and returns the X distance between its steepest rise and its
	/// steepest fall, the two points where the slope's own derivative crosses zero. Null when the
	/// wave has fewer than 3 points or no slope.
	/// </summary>
	public static double? GetWidthFromDifferentiatedZeroCrossings(IReadOnlyList<ElneRaMath.Vector2Point> wave)
	{
		if (wave == null || wave.Count < 3) return null;

		var maxSlope = double.MinValue;
		var minSlope = double.MaxValue;
		double maxX = 0, minX = 0;

		for (var i = 0; i < wave.Count - 1; i++)
		{
			var dx = wave[i + 1].X - wave[i].X;
			if (dx == 0) continue;

			var slope = (wave[i + 1].Y - wave[i].Y) / dx;
			var x = (wave[i + 1].X + wave[i].X) / 2;

			if (slope > maxSlope) { maxSlope = slope; maxX = x; }
			if (slope < minSlope) { minSlope = slope; minX = x; }
		}

		if (maxSlope == double.MinValue || maxSlope == minSlope) return null;

		return Math.Abs(minX - maxX);
	}
}
