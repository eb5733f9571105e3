/*
 * Scrolls its object left by a fixed step each physics tick while the minigame is playing. Objects
 * set to global share the static activeGlobal switch; local ones use their own activeLocal flag.
 */
using UnityEngine;

namespace MiniGame.GameSaveMinion
{
    public class MoveConst : MonoBehaviour
    {
        public static bool activeGlobal = true;
        public static float speed = -0.057f;

        public enum ActiveTypes
        {
            global,
            local
        }

        public ActiveTypes activeType;
        public bool activeLocal = true;


        private Vector3 velocity = new Vector3(-0.057f, 0f, 0f);
        private float Delta = 1f;

        void Start()
        {

            // At a step of 0.005, Delta = 1/50/0.005 = 4. Each step then moves -0.057/4, which is
            // the same distance per second as -0.057 per step at 50 steps.
            Time.fixedDeltaTime = (1f / 200);
            Delta = 1f / 50 / Time.fixedDeltaTime;
            velocity = new Vector3(speed / Delta, 0, 0);
        }

        void FixedUpdate()
        {
            if (!GlobalVariableMiniGame.isPlayMiniGame)
                return;
            // Recomputed every step, so changes to the static speed apply at once.
            velocity = new Vector3(speed / Delta, 0, 0);
            if ((this.activeType == ActiveTypes.global && activeGlobal) || (this.activeType == ActiveTypes.local && activeLocal))
                this.transform.localPosition += velocity;
        }
    }
}
