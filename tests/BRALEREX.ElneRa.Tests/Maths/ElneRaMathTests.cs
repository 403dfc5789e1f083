using BRALEREX.ElneRa.Maths;

namespace BRALEREX.ElneRa.Tests.Maths;

public class ElneRaMathTests
{
    [Fact]
    public void ElongationAndTensionOfAKnownBolt()
    {
        // Reference and measurement at the same temperature: the sonic growth of 0.2 mm times a
        // stress factor of 0.5 is 0.1 mm of mechanical elongation, which at 500 kN/mm is 50 kN.
        var elongation = ElneRaMath.CalculateMechanicalLengthMm(0.5, 0.0001, 100.0, 20, 100.2, 20);
        var tension = ElneRaMath.CalculateCurrentTensionKn(elongation, 500);

        Assert.Equal(0.1, elongation, 9);
        Assert.Equal(50, tension, 6);
    }

    [Fact]
    public void AnUnloadedBoltMeasuredWarmerThanItsReferenceHasNoElongation()
    {
        // 100 ppm per degree: the sonic length grows by 0.1 % from 20 to 30 degrees with no load.
        var elongation = ElneRaMath.CalculateMechanicalLengthMm(0.5, 100, 100.0, 20, 100.1, 30);

        Assert.Equal(0, elongation, 3);
    }

    [Fact]
    public void CharacteristicPretensionNeedsAtLeastThreeBolts()
    {
        Assert.Equal(0, ElneRaMath.CalculateCharacteristicPretensionKn([100, 100]));
        // Mean 100, sample standard deviation 5 and k = 3.37 for three bolts.
        Assert.Equal(100 - 3.37 * 5, ElneRaMath.CalculateCharacteristicPretensionKn([95, 100, 105]), 6);
        // Mean 100, sample standard deviation 5.774 and k = 2.63 for four bolts.
        Assert.Equal(100 - 2.63 * Math.Sqrt(100.0 / 3), ElneRaMath.CalculateCharacteristicPretensionKn([95, 95, 105, 105]), 6);
    }

    [Fact]
    public void ZeroTemperatureIsRejected()
    {
        Assert.Throws<ArgumentException>(() => ElneRaMath.CalculateMechanicalLengthMm(0.5, 0.0001, 100, 0, 100.2, 20));
    }
}
