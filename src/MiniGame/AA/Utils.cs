/*
 * Static state that survives scene reloads: current level and ball colour.
 */
#region

using UnityEngine;

#endregion

namespace MiniGame.AA
{
    public class Utils
    {
        public static int level = 1;
        public static Color colorMyCircle = new Color ();
    }
}
