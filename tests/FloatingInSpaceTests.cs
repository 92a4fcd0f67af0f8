using UnityEngine;
using Xunit;

public class FloatingInSpaceTests
{
    // From Start, one step without moving, 30 steps up, 30 back down, one still, then up again.
    [Fact]
    public void FloatsUpAndBackAndPausesOneStep()
    {
        Scene scene = Levels.Start(0, 0);
        float[] heights = new float[63];
        for (int frame = 1; frame < heights.Length; frame++)
        {
            Levels.Frames(1);
            heights[frame] = scene.Floating.transform.position.y - 5;
        }

        Assert.Equal(0.6f, heights[30], 3);
        Assert.Equal(0.58f, heights[31], 3);
        Assert.Equal(0f, heights[60], 3);
        Assert.Equal(0f, heights[61], 3);
        Assert.Equal(0.02f, heights[62], 3);
    }

    // Frames slow from 50 to 25 a second on the way down: it still comes back to where it began.
    [Fact]
    public void ComesBackWhenFrameTimesVary()
    {
        Scene scene = Levels.Start(0, 0);
        Levels.Frames(30);
        for (int frame = 0; frame < 30; frame++)
        {
            Engine.RunFrame(0.04f);
        }

        Assert.Equal(5f, scene.Floating.transform.position.y, 3);
    }
}
