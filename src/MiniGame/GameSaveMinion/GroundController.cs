/*
 * Recycles the scrolling ground tiles of the minigame and decides what each recycled tile becomes.
 * Every frame each GroundFlatController calls CheckResetPosition. Once a tile reaches
 * startPosition on the left, it is moved just right of the rightmost tile and given a type: 0 for
 * plain ground, or 1 to 5 for a trap. previous1 and previous2 hold the last two types chosen and
 * steer the trap rules.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MiniGame.GameSaveMinion
{
    public class GroundController : MonoBehaviour
    {
        public static GroundController instance;


        [SerializeField]
        private Transform firstGroundFlat;
        [SerializeField]
        private Transform lastGroundFlat;

        public Vector3 startPosition = new Vector3(-5.27f, 0.93f, -0.3f);
        public Vector3 endPosition;

        /// <summary>
        /// Types of the latest and second latest recycled tiles, 0 meaning plain.
        /// </summary>
        private int previous1 = 0, previous2 = 0;
        public List<GroundFlatController> ListGroundFlat;
        private bool firstSet = true;

        // Use this for initialization
        void Start()
        {
            instance = this;

            //Setup position 
            startPosition = new Vector3(-5.27f, 0.93f, -0.3f);
            endPosition = lastGroundFlat.localPosition;
        }

        // Reset position of a object 
        private void ResetPosition(Transform trans)
        {
            // GetCurrentEndFlat runs before the move, so the tile placed 0.93 to its right lines
            // up behind the current rightmost tile.
            trans.localPosition = GetCurrentEndFlat().transform.localPosition + new Vector3(0.93f, 0f, 0f);
        }

        private bool IsEndPositon(Transform trans)
        {
            return trans.localPosition.x <= startPosition.x;
        }

        private void SetTypeFlat(GroundFlatController flat)
        {
            if (SetIsTrap())
            {
                flat.Active(SetRandomTypeTrap());
            }
            else
                flat.Active(0);

            previous2 = previous1;
            previous1 = flat.type;
        }

        private int SetRandomTypeTrap()
        {
            // The int overload of Random.Range excludes its max, so this draws 1 to 5. It redraws
            // until the value differs from previous1, so the same trap never follows itself.
            int _ran = Random.Range(1, 6);
           
            if (_ran == previous1)
            {
                return SetRandomTypeTrap();
            }
            else
                return _ran;
        }

        //Rule: the ground next ground at least a rough ground
        private bool SetIsTrap()
        {
            // Two plain tiles in a row force a trap, even before the score check. Otherwise there
            // are no traps below score 3. After a trap then a plain tile, 8 of 10 draws pass
            // (80%). After a plain tile then a trap, the chance is 5, 10, 12 or 15 percent by
            // score band. At score 100 or above in that case, or after two traps, no trap is
            // placed.
            if (previous1 == 0 && previous2 == 0)
                return true;
            if (Gameplay.instance.score < 3)
                return false;

            if (previous1 == 0 && previous2 != 0)
                return (8 > Random.Range(0, 10));
            if (previous1 != 0 && previous2 == 0)
            {
                if (Gameplay.instance.score < 10)
                    return (5 > Random.Range(0, 100));
                if (Gameplay.instance.score < 50)
                    return (10 > Random.Range(0, 100));
                if (Gameplay.instance.score < 75)
                    return (12 > Random.Range(0, 100));
                if (Gameplay.instance.score < 100)
                    return (15 > Random.Range(0, 100));
            }
            return false;
        }

        public bool CheckResetPosition(GroundFlatController flat)
        {
            if (IsEndPositon(flat.transform))
            {
                // The first recycled tile may become tutorial trap type 1 instead of a random
                // choice; previous2 is left as it was.
                if (firstSet)
                {
                    firstSet = false;
                    if (Gameplay.instance.IsShowTutoria(2))
                    {
                        Gameplay.instance.isShowedTutorial = true;
                        ResetPosition(flat.transform);
                        flat.Active(1);
                        previous1 = flat.type;
                        CallTutorial.instance.activeShowTutorial = true;
                        return true;
                    }
                }

                ResetPosition(flat.transform);
                SetTypeFlat(flat);
                return true;

            }
            return false;
        }

        public GroundFlatController GetCurrentTrap()
        {
            // Finds the trap with the smallest x, or null when no tile is a trap.
            float _minX = 1000;
            GroundFlatController _trap = null;
            foreach (GroundFlatController g in ListGroundFlat)
            {
                if (g.type != 0)
                    if (g.transform.localPosition.x < _minX)
                    {
                        _minX = g.transform.localPosition.x;
                        _trap = g;
                    }
            }
            return _trap;
        }

        public GroundFlatController GetCurrentEndFlat()
        {
            float _maxX = -1000;
            GroundFlatController _end = null;
            foreach (GroundFlatController g in ListGroundFlat)
            {
                // With >=, a later tile with equal x wins. The result is null only if the list is
                // empty or every x is below -1000.
                if (g.transform.localPosition.x >= _maxX)
                {
                    _maxX = g.transform.localPosition.x;
                    _end = g;
                }
            }
            return _end;
        }
    }
}
