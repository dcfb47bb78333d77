/// <summary>
/// The ad account, chosen in the Inspector. TsAdsManager only keeps its name.
/// </summary>
public enum AccountName
{
}
