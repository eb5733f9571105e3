/*
 * Shared static tunables and tag or name strings; GameManager overwrites speed_rotate each round,
 * and the tag strings must match the tags set on scene objects.
 */
#region

using UnityEngine;

#endregion

namespace MiniGame.AA
{
    public class Constrains
    {
        public static float speed_rotate = 100;
        public static float speed_moveUp = 10; //top will move speed
        public static float lineHeight = 42.72f;

        public static string numberNameHardCode = "Number";
        public static string triggerColliderMoveGrid = "colliderHitShoot";
        public static string triggerColliderNumberHit = "numberhit";
    }
}
