using MathNet.Numerics.Statistics;
using System;

namespace BRALEREX.ElneRa.Maths;

public sealed class ElneRaMath
{
	public const double InitialRangeBucket = 7.703d; // Default Bucket alerted at HW Februar 2026
    public const double RangeBucketSize = 7.673d; // Default Bucket size HW Februar 2026

    /// <summary>
    /// Normalize a <paramref name="measuredTimeOfFlightNs"/> to <paramref name="measuredTempC"/> returning absolut offset time
    /// </summary>
    /// <param name="temperatureCoefficient"></param>
    /// <param name="ultrasonicVelocityInMaterial"></param>
    /// <param name="rodLengthMeasuredMm"></param>
    /// <param name="rodMeasuredTempC"></param>
    /// <param name="measuredTimeOfFlightNs"></param>
    /// <param name="measuredTempC"></param>
    /// <param name="normalizeTemp"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    /// <exception cref="ArgumentNullException"></exception>
    public static double CalculateOffsetNs(
		double temperatureCoefficient,
		double ultrasonicVelocityInMaterial,
		double rodLengthMeasuredMm,
		double rodMeasuredTempC,
		double measuredTimeOfFlightNs,
		double measuredTempC,
		double? normalizeTemp = null)
	{
		ThrowIfZeroNanOrInfinity(temperatureCoefficient, nameof(temperatureCoefficient));
		ThrowIfZeroNanOrInfinity(ultrasonicVelocityInMaterial, nameof(ultrasonicVelocityInMaterial));
		ThrowIfZeroNanOrInfinity(rodLengthMeasuredMm, nameof(rodLengthMeasuredMm));
		ThrowIfZeroNanOrInfinity(rodMeasuredTempC, nameof(rodMeasuredTempC));
		ThrowIfZeroNanOrInfinity(measuredTimeOfFlightNs, nameof(measuredTimeOfFlightNs));
		ThrowIfZeroNanOrInfinity(measuredTempC, nameof(measuredTempC));
		if (normalizeTemp != null)
		{
			ThrowIfZeroNanOrInfinity(normalizeTemp.Value, nameof(normalizeTemp));
		}
		double offsetTimeOfFlightInS = CalculateOffsetS(
			temperatureCoefficient,
			ultrasonicVelocityInMaterial,
			rodLengthMeasuredMm * 0.001d,
			rodMeasuredTempC,
			measuredTimeOfFlightNs * 0.000000001d,
			measuredTempC,
			normalizeTemp);
		// A result of exactly 0 is returned before the check below, which would otherwise throw on
		// zero.
		if (offsetTimeOfFlightInS == 0)
		{
			return 0;
		}
		ThrowIfZeroNanOrInfinity(offsetTimeOfFlightInS, "result");
		return offsetTimeOfFlightInS / 0.000000001d;
	}

	/// <summary>
	/// Normalize a <paramref name="offsetTimeOfFlightNs"/> to <paramref name="offsetMeasuredTempC"/> returning length offset
	/// </summary>
	/// <param name="temperatureCoefficient"></param>
	/// <param name="ultrasonicVelocityInMaterial"></param>
	/// <param name="offsetTimeOfFlightNs"></param>
	/// <param name="offsetMeasuredTempC"></param>
	/// <param name="normalizeTemp"></param>
	/// <returns></returns>
	public static double CalculateOffsetMm(
		double temperatureCoefficient,
		double ultrasonicVelocityInMaterial,
		double offsetTimeOfFlightNs,
		double offsetMeasuredTempC,
		double? normalizeTemp = null)
	{
		// The call passes a calibration offset of 0, so the result is the whole time converted to
		// a length.
		return CalculateUltrasonicLengthMm(
			temperatureCoefficient,
			ultrasonicVelocityInMaterial,
			0,
			offsetTimeOfFlightNs,
			offsetMeasuredTempC,
			normalizeTemp);
	}

	/// <summary>
	/// Normalize <paramref name="measuredTimeOfFlightNs"/> to <paramref name="measuredTempC"/>
	/// and subtract <paramref name="calibrationOffsetNs"/> to get sonic length
	/// </summary>
	/// <param name="temperatureCoefficient"></param>
	/// <param name="ultrasonicVelocityInMaterial"></param>
	/// <param name="calibrationOffsetNs"></param>
	/// <param name="measuredTimeOfFlightNs"></param>
	/// <param name="measuredTempC"></param>
	/// <param name="normalizeTemp"></param>
	/// <returns></returns>
	/// <exception cref="ArgumentException"></exception>
	/// <exception cref="ArgumentNullException"></exception>
	public static double CalculateUltrasonicLengthMm(
		double temperatureCoefficient,
		double ultrasonicVelocityInMaterial,
		double calibrationOffsetNs,
		double measuredTimeOfFlightNs,
		double measuredTempC,
		double? normalizeTemp = null)
	{
		ThrowIfZeroNanOrInfinity(ultrasonicVelocityInMaterial, nameof(ultrasonicVelocityInMaterial));
		ThrowIfZeroNanOrInfinity(temperatureCoefficient, nameof(temperatureCoefficient));
		ThrowIfZeroNanOrInfinity(measuredTimeOfFlightNs, nameof(measuredTimeOfFlightNs));
		ThrowIfZeroNanOrInfinity(measuredTempC, nameof(measuredTempC));
		if (normalizeTemp != null)
		{
			ThrowIfZeroNanOrInfinity(normalizeTemp.Value, nameof(normalizeTemp));
		}
		double lengthSoundM = CalculateUltrasonicLengthM(
			temperatureCoefficient,
			ultrasonicVelocityInMaterial,
			calibrationOffsetNs * 0.000000001d,
			measuredTimeOfFlightNs * 0.000000001d,
			measuredTempC,
			normalizeTemp);
		// A zero length is a valid result, for example when the offset equals the scaled time, so
		// it is returned before the zero check.
		if (lengthSoundM == 0)
		{
			return 0;
		}
		ThrowIfZeroNanOrInfinity(lengthSoundM, "result");
		return lengthSoundM / 0.001d;
	}

	public static double ThresholdToTriggerY(double threshold, bool aboveMiddle)
	{
		if (threshold < 0)
		{
			threshold = 0;
		}
		if (threshold > 20)
		{
			threshold = 20;
		}
		// The threshold is clamped to 0..20 and mapped around a midline of 128. Each unit is 6.4,
		// so 20 gives 128 ± 128, which spans 0..256.
		var halfScale = threshold * 6.4d;
		if (!aboveMiddle)
		{
			return 128d - halfScale;
		}
		return 128d + halfScale;
	}

	public static Vector2Point CalculateTriggerStart(double gateMm, double threshold, bool polarity)
	{
		// Let's calculate a simple vector of 2 double components
		return new Vector2Point(gateMm, ThresholdToTriggerY(threshold, polarity));
	}

	public static Vector2Point CalculateTriggerEnd(Vector2Point[] waveform, double gateMm, double threshold, bool polarity)
	{
		double ty = ThresholdToTriggerY(threshold, polarity);

		for (int i = 0; i < waveform.Length - 1; i++)
		{
			Vector2Point p1 = waveform[i];
			Vector2Point p2 = waveform[i + 1];

			// Skip segments entirely to the left
			if (p2.X <= gateMm) continue;

			// A sample that already sits within 0.001 of the trigger level is returned as the hit,
			// before any crossing test, and keeps its own X.
			if (Math.Abs(p1.Y - ty) < 0.001d) return new Vector2Point(p1.X, ty);

			// Interpolate if threshold is crossed
			bool crossed = polarity
				? (p1.Y < ty && p2.Y >= ty)
				: (p1.Y > ty && p2.Y <= ty);

			if (crossed)
			{
				double deltaX = p2.X - p1.X;
				double deltaY = p2.Y - p1.Y;
				// A flat segment cannot be interpolated, so the search moves on to the next
				// segment.
				if (Math.Abs(deltaY) > double.Epsilon)
				{
					double t = (ty - p1.Y) / deltaY;
					return new Vector2Point(p1.X + (t * deltaX), ty);
				}
			}
		}

		// Fallback if no crossing is found
		return new Vector2Point(0, ty);
	}

	/// <summary>
	/// Calculate the mechanical length using two reference lengths and a known stress factor.
	/// The old connection formulas use <paramref name="referenceLengthMm"/> and <paramref name="referenceMeasuredTemp"/> as reference values.
	/// </summary>
	/// <param name="sonicStressFactor"></param>
	/// <param name="temperatureCoefficient"></param>
	/// <param name="referenceLengthMm"></param>
	/// <param name="referenceMeasuredTemp"></param>
	/// <param name="measurementLengthMm"></param>
	/// <param name="measurementMeasuredTemp"></param>
	/// <param name="normalizeTemp"></param>
	/// <returns></returns>
	public static double CalculateMechanicalLengthMm(
		double sonicStressFactor,
		double temperatureCoefficient,
		double referenceLengthMm,
		double referenceMeasuredTemp,
		double measurementLengthMm,
		double measurementMeasuredTemp,
		double? normalizeTemp = null)
	{
		ThrowIfZeroNanOrInfinity(sonicStressFactor, nameof(sonicStressFactor));
		ThrowIfZeroNanOrInfinity(temperatureCoefficient, nameof(temperatureCoefficient));
		ThrowIfZeroNanOrInfinity(referenceLengthMm, nameof(referenceLengthMm));
		ThrowIfZeroNanOrInfinity(referenceMeasuredTemp, nameof(referenceMeasuredTemp));
		ThrowIfZeroNanOrInfinity(measurementLengthMm, nameof(measurementLengthMm));
		ThrowIfZeroNanOrInfinity(measurementMeasuredTemp, nameof(measurementMeasuredTemp));
		if (normalizeTemp != null)
		{
			ThrowIfZeroNanOrInfinity(normalizeTemp.Value, nameof(normalizeTemp));
		}

		double mechanicalLengthM = CalculateMechanicalLengthM(
			sonicStressFactor,
			temperatureCoefficient,
			referenceLengthMm * 0.001d,
			referenceMeasuredTemp,
			measurementLengthMm * 0.001d,
			measurementMeasuredTemp,
			normalizeTemp);
		// Equal scaled lengths give no elongation, and that 0 is returned instead of throwing.
		if (mechanicalLengthM == 0)
		{
			return 0;
		}
		ThrowIfZeroNanOrInfinity(mechanicalLengthM, "result");
		return mechanicalLengthM / 0.001d;
	}
	public static double CalculateCurrentTensionKn(double currentElongationMm, double connectionLinearForceConstraintKnMm)
	{
		ThrowIfNanOrInfinity(currentElongationMm, nameof(currentElongationMm));
		ThrowIfNanOrInfinity(connectionLinearForceConstraintKnMm, nameof(connectionLinearForceConstraintKnMm));

		// The elongation in mm is turned into metres (×0.001) and the constant per mm into one per
		// metre (×1000), so the units cancel and the product stays in kN.
		return CalculateCurrentTensionKnInternal(
			currentElongationMm * 0.001d,
			connectionLinearForceConstraintKnMm * 1000d);
	}

	/// <summary>
	/// Values are only checked for NaN and infinity, so zero or negative tensions pass. A null
	/// array throws when the loop runs.
	/// </summary>
	public static double CalculateCharacteristicPretensionKn(double[] connectionTensionsKn)
	{
		foreach (var item in connectionTensionsKn)
		{
			ThrowIfNanOrInfinity(item, "connectionTension");
		}
		return CalculateCharacteristicPretensionInternal(connectionTensionsKn);
	}

	/// <summary>
	/// <para>Calculate the pretension offset using a known rod sonic length, temperature coefficient and measured temp and time of flight
	/// and compare it to the <paramref name="rodMeasuredTempC"/>.</para>
	/// <br/>
	/// <para>If you provide a <paramref name="normalizeTemp"/>, it will override the <paramref name="measuredTempC"/> for normalization, which is
	/// useful if you want to normalize to a different temp than the <paramref name="measuredTempC"/></para>
	/// </summary>
	/// <returns></returns>
	static double CalculateOffsetS(
		double temperatureCoefficient,
		double ultrasonicVelocityInMaterial,
		double rodLengthMeasuredMeter,
		double rodMeasuredTempC,
		double measuredTimeOfFlightSec,
		double measuredTempC,
		double? normalizeTemp = null)
	{
		ThrowIfZeroNanOrInfinity(temperatureCoefficient, nameof(temperatureCoefficient));
		ThrowIfZeroNanOrInfinity(ultrasonicVelocityInMaterial, nameof(ultrasonicVelocityInMaterial));
		ThrowIfZeroNanOrInfinity(rodLengthMeasuredMeter, nameof(rodLengthMeasuredMeter));
		ThrowIfZeroNanOrInfinity(rodMeasuredTempC, nameof(rodMeasuredTempC));
		ThrowIfZeroNanOrInfinity(measuredTimeOfFlightSec, nameof(measuredTimeOfFlightSec));
		ThrowIfZeroNanOrInfinity(measuredTempC, nameof(measuredTempC));
		if (normalizeTemp != null)
		{
			ThrowIfZeroNanOrInfinity(normalizeTemp.Value, nameof(normalizeTemp));
		}

		// The reference rod length is scaled to the target temperature and turned into a time. The
		// result is how much the scaled measured time exceeds the time the rod alone should take.
		var offsetTof = ConvertLengthToTof(
			TemperatureScaleLength(rodLengthMeasuredMeter, rodMeasuredTempC,
				normalizeTemp ?? measuredTempC, temperatureCoefficient),
			ultrasonicVelocityInMaterial);
		var offset = TemperatureScaleTimeOfFlight(measuredTimeOfFlightSec,
			measuredTempC,
			normalizeTemp ?? measuredTempC, temperatureCoefficient);

		return offset - offsetTof;
	}
	/// <summary>
	/// <para>Calculate the the length in Meter between two ultrasonic transducers using the <paramref name="calibrationOffsetNs"/>,
	/// temperature factor of the current <paramref name="measuredTempC"/> and time of flight between two points.</para>
	/// <br />
	/// <br />
	/// <para>
	/// If you provide <paramref name="normalizeTemp"/> it will override the <paramref name="measuredTempC"/> for normalization,
	/// which is useful if you want to normalize the result to a different temp than the <paramref name="measuredTempC"/>.
	/// </para>
	/// </summary>
	/// <returns></returns>
	static double CalculateUltrasonicLengthM(
		double temperatureCoefficient,
		double ultrasonicVelocityInMaterial,
		double calibrationOffsetNs,
		double measuredTimeOfFlightNs,
		double measuredTempC,
		double? normalizeTemp = null)
	{
		ThrowIfZeroNanOrInfinity(ultrasonicVelocityInMaterial, nameof(ultrasonicVelocityInMaterial));
		ThrowIfZeroNanOrInfinity(temperatureCoefficient, nameof(temperatureCoefficient));
		ThrowIfZeroNanOrInfinity(measuredTimeOfFlightNs, nameof(measuredTimeOfFlightNs));
		ThrowIfZeroNanOrInfinity(measuredTempC, nameof(measuredTempC));
		if (normalizeTemp != null)
		{
			ThrowIfZeroNanOrInfinity(normalizeTemp.Value, nameof(normalizeTemp));
		}
		// The calibration offset is subtracted after temperature scaling, so it must already be
		// given at the target temperature.
		var length = ConvertTofToLength(
			TemperatureScaleTimeOfFlight(measuredTimeOfFlightNs, measuredTempC, normalizeTemp ?? measuredTempC, temperatureCoefficient) - calibrationOffsetNs,
			ultrasonicVelocityInMaterial);

		return length;
	}

	/// <summary>
	/// <para>
	/// <br/>Calculate the change in sonic length using reference time values in <paramref name="referenceLengthMm"/> and <paramref name="referenceMeasuredTemp"/>,
	/// and measurement time values <paramref name="measurementLengthMm"/> and <paramref name="measurementMeasuredTemp"/>.
	/// </para>
	/// 
	/// <para>
	/// <br/><br/>If you provide a <paramref name="normalizeTemp"/> it will override the <paramref name="measurementMeasuredTemp"/> for normalization,
	/// which is useful if you want to normalize to a different temp than the <paramref name="measurementMeasuredTemp"/>.
	/// </para>
	/// </summary>
	/// <returns></returns>
	static double CalculateMechanicalLengthM(
		double sonicStressFactor,
		double temperatureCoefficient,
		double referenceLengthMeter,
		double referenceMeasuredTemp,
		double measurementLengthMeter,
		double measurementMeasuredTemp,
		double? normalizeTemp = null)
	{
		ThrowIfZeroNanOrInfinity(sonicStressFactor, nameof(sonicStressFactor));
		ThrowIfZeroNanOrInfinity(temperatureCoefficient, nameof(temperatureCoefficient));
		ThrowIfZeroNanOrInfinity(referenceLengthMeter, nameof(referenceLengthMeter));
		ThrowIfZeroNanOrInfinity(referenceMeasuredTemp, nameof(referenceMeasuredTemp));
		ThrowIfZeroNanOrInfinity(measurementLengthMeter, nameof(measurementLengthMeter));
		ThrowIfZeroNanOrInfinity(measurementMeasuredTemp, nameof(measurementMeasuredTemp));
		if (normalizeTemp != null)
		{
			ThrowIfZeroNanOrInfinity(normalizeTemp.Value, nameof(normalizeTemp));
		}

		var actualItemLength = TemperatureScaleLength(
			measurementLengthMeter,
			measurementMeasuredTemp,
			normalizeTemp ?? measurementMeasuredTemp,
			temperatureCoefficient);
		// Both lengths are scaled to the same target, the measurement temperature unless
		// normalizeTemp is set, so the difference holds no temperature share.
		var offsetItemLength = TemperatureScaleLength(
			referenceLengthMeter,
			referenceMeasuredTemp,
			normalizeTemp ?? measurementMeasuredTemp,
			temperatureCoefficient);

		var deltaLengthSonic = actualItemLength - offsetItemLength;

		return ConvertSonicDeltaLengthToMechanicalDeltaLength(deltaLengthSonic, sonicStressFactor);
	}

	static double CalculateCurrentTensionKnInternal(
		double currentElongationMeter,
		double connectionLinearForceConstraintKnMeter)
	{
		ThrowIfNanOrInfinity(currentElongationMeter, nameof(currentElongationMeter));
		ThrowIfNanOrInfinity(connectionLinearForceConstraintKnMeter, nameof(connectionLinearForceConstraintKnMeter));

		return currentElongationMeter * connectionLinearForceConstraintKnMeter;
	}

	static double CalculateCharacteristicPretensionInternal(double[] connectionTensionsKnMeters)
	{
		foreach (var item in connectionTensionsKnMeters)
		{
			ThrowIfNanOrInfinity(item, "connectionTension");
		}
		var n = connectionTensionsKnMeters.Length;

		// Fewer than three tensions return 0 instead of a statistic, so a return of 0 here means too
		// few bolts, not zero pretension.
		if (n < 3)
		{
			return 0;
		}
		var mean = connectionTensionsKnMeters.Mean();
		var stdDev = connectionTensionsKnMeters.StandardDeviation();
		var kn = GetKnByConnectionNumberOfBolts(n);
		// The result is the mean minus k times the sample standard deviation. Example: mean 100,
		// stdDev 5 and 4 bolts give k = 2.63 and 100 - 13.15 = 86.85.
		return mean - (stdDev * kn);
	}

	static class KnByConnectionNumberOfBoltsConstants
	{
		/// <summary>
		/// NValues must stay ascending and the same length as KnValues, because InterpolateSorted
		/// does not sort them.
		/// </summary>
		public static readonly double[] NValues = new double[] { 3, 4, 5, 6, 8, 10, 20, 30 };
		public static readonly double[] KnValues = new[] { 3.37, 2.63, 2.33, 2.18, 2, 1.92, 1.76, 1.73 };

		public static readonly MathNet.Numerics.Interpolation.LinearSpline Interpolation =
			MathNet.Numerics.Interpolation.LinearSpline.InterpolateSorted(NValues, KnValues);
	}

	public static double GetKnByConnectionNumberOfBolts(int numberOfBoltsInConnection)
	{
		// Bolt counts outside 3..30 are clamped to the end values, and counts in between are
		// interpolated linearly. Example: 7 bolts lies between 6 (2.18) and 8 (2.0) and gives
		// 2.09.
		if (numberOfBoltsInConnection <= KnByConnectionNumberOfBoltsConstants.NValues[0])
		{
			return KnByConnectionNumberOfBoltsConstants.KnValues[0];
		}
		if (numberOfBoltsInConnection >= KnByConnectionNumberOfBoltsConstants.NValues[^1])
		{
			return KnByConnectionNumberOfBoltsConstants.KnValues[^1];
		}
		return KnByConnectionNumberOfBoltsConstants.Interpolation.Interpolate(numberOfBoltsInConnection);
	}

	static double ConvertLengthToTof(double measuredLength, double speedOfSound)
	{
		ThrowIfZeroNanOrInfinity(measuredLength, nameof(measuredLength));
		ThrowIfZeroNanOrInfinity(speedOfSound, nameof(speedOfSound));

		return measuredLength / speedOfSound;
	}

	static double ConvertTofToLength(double measuredTofSec, double speedOfSound)
	{
		// Only NaN and infinity are rejected here, so a zero or negative time gives a zero or
		// negative length.
		ThrowIfNanOrInfinity(measuredTofSec, nameof(measuredTofSec));
		ThrowIfNanOrInfinity(speedOfSound, nameof(speedOfSound));
		return measuredTofSec * speedOfSound;
	}

	static double ConvertSonicDeltaLengthToMechanicalDeltaLength(double sonicDeltaLength, double sonicStressFactor)
	{
		ThrowIfNanOrInfinity(sonicDeltaLength, nameof(sonicDeltaLength));
		ThrowIfNanOrInfinity(sonicStressFactor, nameof(sonicStressFactor));

		return sonicDeltaLength * sonicStressFactor;
	}

	/// <summary>
	/// Resolves sound time in <paramref name="measuredTemperature"/> down to <paramref name="targetTemperature"/> using <paramref name="temperatureFactor"/>.
	/// </summary>
	/// <param name="measuredTof"></param>
	/// <param name="measuredTemperature"></param>
	/// <param name="targetTemperature"></param>
	/// <param name="temperatureFactor"></param>
	/// <returns></returns>
	/// <exception cref="ArgumentException"></exception>
	/// <exception cref="ArgumentNullException"></exception>
	public static double TemperatureScaleTimeOfFlight(
		double measuredTof,
		double measuredTemperature,
		double targetTemperature,
		double temperatureFactor)
	{
		// A zero value, zero temperature or zero factor throws here. Every caller that routes
		// through this rejects a 0 °C reading or target.
		ThrowIfZeroNanOrInfinity(measuredTof, nameof(measuredTof));
		ThrowIfZeroNanOrInfinity(measuredTemperature, nameof(measuredTemperature));
		ThrowIfZeroNanOrInfinity(targetTemperature, nameof(targetTemperature));
		ThrowIfZeroNanOrInfinity(temperatureFactor, nameof(temperatureFactor));

		var temp = measuredTemperature - targetTemperature;
		// Equal temperatures return the input unchanged and skip the division below.
		if (temp == 0)
		{
			return measuredTof;
		}
		var temperatureScale = temperatureFactor * temp;
		if (temperatureScale == 0)
		{
			return measuredTof;
		}
		// The factor is in parts per million per degree, so the measured value is divided by
		// 1 + factor * deltaT * 1e-6.
		return measuredTof / ((temperatureScale * 0.000001d) + 1d);
	}
	/// <summary>
	/// Resolves length in <paramref name="measuredTemperature"/> down to <paramref name="targetTemperature"/>
	/// using <paramref name="temperatureFactor"/>.
	/// </summary>
	/// <param name="measuredLength"></param>
	/// <param name="measuredTemperature"></param>
	/// <param name="targetTemperature"></param>
	/// <param name="temperatureFactor"></param>
	/// <returns></returns>
	public static double TemperatureScaleLength(
		double measuredLength,
		double measuredTemperature,
		double targetTemperature,
		double temperatureFactor)
	{
		// same equation applied as when using time of flight instead of length
		return TemperatureScaleTimeOfFlight(
			measuredLength,
			measuredTemperature,
			targetTemperature,
			temperatureFactor);
	}

	public static void ThrowIfZeroNanOrInfinity(double v, string paramName)
	{
		ThrowIfNanOrInfinity(v, paramName);

		if (v == 0)
		{
			throw new ArgumentException("was 0", paramName);
		}
	}
	public static void ThrowIfNanOrInfinity(double v, string paramName)
	{
		if (double.IsNaN(v))
		{
			throw new ArgumentException("was NaN", paramName);
		}

		if (double.IsInfinity(v))
		{
			throw new ArgumentException("was Infinity", paramName);
		}
	}
	public static Vector2Point[] CalculateWaveForm(string waveformBase64, double delayMm,
		double rangeMm, double offsetMm)
	{
		var bytes = Convert.FromBase64String(waveformBase64);

		return CalculateWaveForm(bytes, delayMm, rangeMm, offsetMm);
	}

	public static Vector2Point[] CalculateWaveForm(byte[] waveformBytes, double delayMm,
		double rangeMm, double offsetMm)
	{
		// The range ceiling determines the range of values we want to resize to
		var waveCeilingRange = GetRangeCeiling(rangeMm);

		// The waveform's x origin is the delay moved back by the offset, so the plot lines up with
		// the offset-corrected length.
		var waveformPlotDelayMm = delayMm - offsetMm;

		// when we are here something went wrong, but let's not throw when maybe we can recover without an exception
		if (waveformBytes.Length == 0) return Array.Empty<Vector2Point>();

		// handle 1 value array
		if (waveformBytes.Length == 1) return new[] { new Vector2Point(waveformPlotDelayMm, waveformBytes[0]) };

		// resize the calculation to ceiling normalized to a length of bytes in data
		var wfmMaxRange = waveCeilingRange / (waveformBytes.Length - 1);

		var end = waveformPlotDelayMm + rangeMm;
		// The number of points is limited by the sample count and by the requested range. Samples
		// are spread over the bucket ceiling, so only the part that fits rangeMm is kept. Example:
		// 250 bytes with a 7.703 ceiling gives a spacing of 0.0309; a range of 5 gives 162 points.
		var numberOfReturnValues = Math.Min(waveformBytes.Length, (int)Math.Floor(rangeMm / wfmMaxRange) + 1);

		// this should never happen really
		if (numberOfReturnValues <= 0) return Array.Empty<Vector2Point>();

		var points = new Vector2Point[numberOfReturnValues];
		for (int i = 0; i < numberOfReturnValues; i++)
		{
			var x = waveformPlotDelayMm + (i * wfmMaxRange);
			// If the loop breaks early, the remaining array slots stay default (0,0) points and
			// are not trimmed away.
			if (x > end)
			{
				break;
			}
			points[i] = new Vector2Point(x, waveformBytes[i]);
		}
		return points;
	}

	public readonly struct Vector2Point
	{
		public readonly double X;
		public readonly double Y;

		public Vector2Point(double x, double y)
		{
			X = x;
			Y = y;
		}

		public override string ToString()
		{
			return $"{X}, {Y}";
		}
	}

	/// <summary>
	/// Returns the range ceiling for a given range. Since BWA unit only returns a small set of ranges, we need to snap the calculations to a defined bucket
	/// </summary>
	/// <param name="rangeMm"></param>
	/// <returns></returns>
	public static double GetRangeCeiling(double rangeMm)
	{
        // Ranges up to the initial bucket use one bucket; above that the count rounds up in steps
        // of the bucket size. The 1e-12 keeps a range sitting exactly on a bucket edge from
        // tipping into the next bucket through floating-point error. Example: 15.376 mm gives 1 +
        // ceil(7.673 / 7.673) = 2 buckets, so the ceiling is 7.703 + 7.673 = 15.376.
        var bucketCount = rangeMm <= InitialRangeBucket
			   ? 1
				: 1 + (int)Math.Ceiling((rangeMm - InitialRangeBucket) / RangeBucketSize - 1e-12);

        return InitialRangeBucket + ((bucketCount - 1) * RangeBucketSize);
    }

	/// <summary>
	/// Convert the Graph 1 and 2 byte values to a WaveFormat.
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	/// <exception cref="ArgumentException"></exception>
	public static byte[] ConvertGraphBytesToWaveV2(byte[] data)
	{
		if (data.Length == 0)
		{
			return Array.Empty<byte>();
		}
		// The data holds two 250-byte graphs one after the other; the 501st byte is never read.
		if (data.Length != 501)
		{
			throw new ArgumentException($"Data length was {data.Length} and not expected 501", nameof(data));
		}

		var result = new byte[250];

		for (int i = 0; i < 250; i++)
		{
			var v1 = data[i];
			var v2 = data[i + 250];
			byte similarityValue;
			// When the average of the two samples is in the upper half, the larger one is kept,
			// otherwise the smaller one, so the sample further from the middle wins.
			if ((v1 + v2) >> 1 >= 128) // Poor man's similarity, get's the closest value to 255 from v1 and v2
			{
				similarityValue = Math.Max(v1, v2);
			}
			else
			{
				similarityValue = Math.Min(v1, v2);
			}
			// Rescale the values so 255 is the highest value, out of range (RED), and 0 is the lowest value.
			result[i] = (byte)(255 - similarityValue);
		}

		return result;
	}

	public static Vector2Point[] ConvertGraphBytesToWaveGraph(byte[] data, double delayMm,
		double rangeMm, double offsetMm)
	{
		if (data.Length == 0)
		{
			return Array.Empty<Vector2Point>();
		}
		if (data.Length != 501)
		{
			throw new ArgumentException($"Data length was {data.Length} and not expected 501", nameof(data));
		}
		var waveCeilingRange = GetRangeCeiling(rangeMm);

		var waveformPlotDelayMm = delayMm - offsetMm;

		var end = waveformPlotDelayMm + rangeMm;
		// resize the calculation to ceiling normalized to a length of bytes in data
		var wfmMaxRange = waveCeilingRange / (250 - 1);
		// numberOfReturnValues is at most 250, so the reads at i and i + 250 stay inside the 501
		// bytes.
		var numberOfReturnValues = Math.Min(250, (int)Math.Floor(rangeMm / wfmMaxRange) + 1);

		var points = new Vector2Point[numberOfReturnValues];

		for (int i = 0; i < numberOfReturnValues; i++)
		{
			var v1 = data[i];
			var v2 = data[i + 250];
			byte similarityValue;
			if ((v1 + v2) >> 1 >= 128) // Poor man's similarity, get's the closest value to 255 from v1 and v2
			{
				similarityValue = Math.Max(v1, v2);
			}
			else
			{
				similarityValue = Math.Min(v1, v2);
			}
			// Rescale the values so 255 is the highest value, out of range (RED), and 0 is the lowest value.
			var data0 = 255 - similarityValue;

			var x = waveformPlotDelayMm + (i * wfmMaxRange);
			if (x > end)
			{
				break;
			}
			points[i] = new Vector2Point(x, (byte)data0);
		}

		return points;
	}

	public static Vector2Point[] CalculateWaveForm_2(byte[] waveformBytes, double delayMm,
		double rangeMm, double offsetMm)
	{
		// The range ceiling determines the range of values we want to resize to
		var waveCeilingRange = GetRangeCeiling(rangeMm);

		var waveformPlotDelayMm = delayMm - offsetMm;

		// when we are here something went wrong, but let's not throw when maybe we can recover without an exception
		if (waveformBytes.Length == 0) return Array.Empty<Vector2Point>();

		// handle 1 value array
		if (waveformBytes.Length == 1) return new[] { new Vector2Point(waveformPlotDelayMm, waveformBytes[0]) };

		// resize the calculation to ceiling normalized to a length of bytes in data
		var wfmMaxRange = waveCeilingRange / (waveformBytes.Length - 1);

		var end = waveformPlotDelayMm + rangeMm;
		var numberOfReturnValues = Math.Min(waveformBytes.Length, (int)Math.Floor(rangeMm / wfmMaxRange) + 1);

		// this should never happen really
		if (numberOfReturnValues <= 0) return Array.Empty<Vector2Point>();

		var points = new Vector2Point[numberOfReturnValues];
		for (int i = 0; i < numberOfReturnValues; i++)
		{
			var x = waveformPlotDelayMm + (i * wfmMaxRange);
			if (x > end)
			{
				break;
			}
			points[i] = new Vector2Point(x, waveformBytes[i]);
		}
		return points;
	}
}
