// The heading and distance helpers of Commons.Owner.
using Commons;
using Xunit;

public class OwnerTests
{
    [Fact]
    public void HelpersGiveHeadingsDistancesAndDeltas()
    {
        // Headings run clockwise from +z: +x is 90, -z is 180, (-1, -1) is 225, and a zero-length
        // vector gives 0.
        Assert.Equal(90f, Owner.getDirection(0, 0, 1, 0), 3);
        Assert.Equal(180f, Owner.getDirection(2, 2, 2, -5), 3);
        Assert.Equal(225f, Owner.getDirection(0, 0, -1, -1), 3);
        Assert.Equal(0f, Owner.getDirection(3, 3, 3, 3));
        Assert.Equal(5f, Owner.getLength(1, 1, 4, 5), 5);
        // getDeltaY(180, 1) = -1 and getDeltaY(90, 2) = 0, so Y takes the cosine as Z does, while
        // X takes the sine.
        Assert.Equal(2f, Owner.getDeltaX(90, 2), 5);
        Assert.Equal(-1f, Owner.getDeltaZ(180, 1), 5);
        Assert.Equal(-1f, Owner.getDeltaY(180, 1), 5);
        Assert.Equal(0f, Owner.getDeltaY(90, 2), 5);
    }

    [Fact]
    public void ClipsWrapByOneTurn()
    {
        // Each clip adds or subtracts a single turn, so 800 only comes down to 440. Bounds are
        // inclusive below and exclusive above: 360 gives 0 and 180 gives -180.
        Assert.Equal(330f, Owner.clipDirection360(-30));
        Assert.Equal(10f, Owner.clipDirection360(370));
        Assert.Equal(0f, Owner.clipDirection360(360));
        Assert.Equal(440f, Owner.clipDirection360(800));
        Assert.Equal(-90f, Owner.clipDirection180(270));
        Assert.Equal(-180f, Owner.clipDirection180(180));
        Assert.Equal(170f, Owner.clipDirection180(-190));
    }
}
