using milaTor.Behaviors;

/// <summary>
/// The garage's lock icon; it shakes when a locked car is chosen.
/// </summary>
public class UnlockAnimate : ShakeBehaviour
{
    public void shake()
    {
        Shake();
    }
}
