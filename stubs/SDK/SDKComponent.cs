// Stand-in for the ads and billing SDK's component base (SDKComponent, global namespace): the SDK calls
// these back on the component that asked for a purchase or a reward ad.
using UnityEngine;

public class SDKComponent : MonoBehaviour
{
    /// <summary>The purchase asked for by BillItem was paid.</summary>
    public virtual void BuySucceeded()
    {
    }

    /// <summary>The reward ad asked for by WatchRewardAd was watched to the end.</summary>
    public virtual void OnRewardAdCompleted()
    {
    }
}
