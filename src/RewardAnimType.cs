/// <summary>
/// The kinds of reward popup (as FlyRewardsDemo has one GetRewardAnim for each).
/// </summary>
public enum RewardAnimType
{
    Money,
    Gold,
    Hp,
    Oil,
    Food
}
