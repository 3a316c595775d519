/// <summary>
/// 游戏状态, the values of GameModel.Game_status
/// </summary>
public class GameStatus
{
    public const int end = Constants.game_status_over;//游戏结束
}
