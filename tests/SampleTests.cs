// The sample component on a scene object with an AudioSource.
using UnityEngine;
using Xunit;

public class SampleTests
{
    [Fact]
    public void StateTurnsOneOnTheFirstFrameAndKeepsWhatIsSet()
    {
        // The scene builder makes one object carrying an AudioSource and a Sample. State is 0
        // until the first frame, a set parameter shows on the next frame, and 0 falls back to 1.
        Player.Register("Sample", () =>
        {
            GameObject Holder = new GameObject("Sample");
            Holder.AddComponent<AudioSource>();
            Holder.AddComponent<Sample>();
        });
        Player.Load("Sample");
        Sample Shown = GameObject.Find("Sample").GetComponent<Sample>();
        Assert.Equal(0, Shown.getStateNumber());
        Player.Frame();
        Assert.Equal(1, Shown.getStateNumber());
        Shown.setParameter(7);
        Player.Frame();
        Assert.Equal(7, Shown.getStateNumber());
        Shown.setParameter(0);
        Player.Frame();
        Assert.Equal(1, Shown.getStateNumber());
    }
}
