namespace MiniGame.GameMonkey
{
    /// <summary>
    /// Values shared by the monkey game's scripts.
    /// </summary>
    public class GV
    {
        public static int iScore;

        // Half the height the camera shows.
        public static float fCameraPosTop = 5f;
    }
}
