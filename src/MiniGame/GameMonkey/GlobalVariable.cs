namespace MiniGame.GameMonkey
{
    /// <summary>
    /// PlayerPrefs key names of the monkey game.
    /// </summary>
    public class GlobalVariable
    {
        public static string strItemKey = "ItemKey";
    }
}
