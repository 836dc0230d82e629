/*
 * Checks two helpers: ColorChange.HSVToRGB across the hue circle at full saturation and value and
 * at zero saturation, and the FlyIn and BounceIn easing curves, which must start at 0 and end at
 * 1.
 */
using UnityEngine;
using Xunit;

public class CurveTests
{
    /// <summary>
    /// Each hue is the middle of one sixth of the circle. For example, 0.5/6 is halfway from red
    /// towards yellow, so red is 1, green is 0.5 and blue is 0.
    /// </summary>
    [Theory]
    [InlineData(0.5f / 6, 1, 0.5f, 0)]
    [InlineData(1.5f / 6, 0.5f, 1, 0)]
    [InlineData(2.5f / 6, 0, 1, 0.5f)]
    [InlineData(3.5f / 6, 0, 0.5f, 1)]
    [InlineData(4.5f / 6, 0.5f, 0, 1)]
    [InlineData(5.5f / 6, 1, 0, 0.5f)]
    public void EachSixthOfTheHueCircleMixesItsTwoChannels(float hue, float r, float g, float b)
    {
        Color colour = ColorChange.HSVToRGB(hue, 1, 1);
        Assert.Equal(r, colour.r, 4);
        Assert.Equal(g, colour.g, 4);
        Assert.Equal(b, colour.b, 4);
    }

    [Fact]
    public void NoSaturationIsGrey()
    {
        Color colour = ColorChange.HSVToRGB(0.3f, 0, 0.7f);
        Assert.Equal((0.7f, 0.7f, 0.7f), (colour.r, colour.g, colour.b));
    }

    [Fact]
    public void FlyInAndBounceInCurvesRunFromZeroToOne()
    {
        GameObject owner = new GameObject("curves");
        FlyIn flyIn = owner.AddComponent<FlyIn>();
        BounceIn bounceIn = owner.AddComponent<BounceIn>();
        // Both components are checked at each end of the curve, with the same curve parameters for
        // each.
        foreach (float end in new[] { 0f, 1f })
        {
            Assert.Equal(end, flyIn.realbounceout(end, 2), 5);
            Assert.Equal(end, flyIn.realeasein(end, 4), 5);
            Assert.Equal(end, flyIn.realeaseout(end, 4), 5);
            Assert.Equal(end, bounceIn.realbounceout(end, 2), 5);
            Assert.Equal(end, bounceIn.realeasein(end, 4), 5);
            Assert.Equal(end, bounceIn.realeaseout(end, 4), 5);
        }
        // Between the ends, the bounce-out curve overshoots 1 at 0.7.
        Assert.True(flyIn.realbounceout(0.7f, 2) > 1);
    }
}
