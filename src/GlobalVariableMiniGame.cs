/// <summary>
/// Static flags shared by the mini-game scenes; because they are static, they persist across scene
/// loads.
/// </summary>
public class GlobalVariableMiniGame
{
    public static bool isMuteSound;
    public static bool isPlayMiniGame = false;
}
