// Stand-in for the touch-gesture plugin's swipe event (Gesture.onSwipeE with SwipeInfo): no touch
// tracking; the example raises a swipe with Swipe.
public class SwipeInfo
{
    /// <summary>The swipe's direction in degrees: 0 right, 90 up, 180 left, 270 down.</summary>
    public float angle;
}

public static class Gesture
{
    public delegate void SwipeHandler(SwipeInfo sw);

    public static event SwipeHandler onSwipeE;

    /// <summary>Raises a swipe in that direction (degrees, as SwipeInfo.angle).</summary>
    public static void Swipe(float angle)
    {
        SwipeInfo sw = new SwipeInfo();
        sw.angle = angle;
        if (onSwipeE != null) onSwipeE(sw);
    }
}
