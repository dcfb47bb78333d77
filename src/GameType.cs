/// <summary>
/// The game genre, chosen in the Inspector. TsAdsManager only keeps its name.
/// </summary>
public enum GameType
{
}
