/// <summary>
/// 领取金币的方式, passed to WinAward as the ad-watched reward multiplier
/// </summary>
public enum GetCoinType
{
    sign = 2,//签到
}
