/*
 * A ground tile that shows the sprite matching its type. Each frame it asks GroundController to
 * recycle it once it has scrolled off to the left.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace MiniGame.GameSaveMinion
{
    public class GroundFlatController : MonoBehaviour
    {
        public int type;
        public List<Transform> sprites;

        public void Active(int index)
        {
            type = index;
            // type keeps the requested value even when it is out of range; only the visible sprite
            // falls back to index 0.
            if (index >= sprites.Count)
                index = 0;
            for (int i = 0; i < sprites.Count; i++)
            {
                if (i != index)
                    sprites[i].gameObject.SetActive(false);
            }
            sprites[index].gameObject.SetActive(true);
        }

        void Update()
        {
            GroundController.instance.CheckResetPosition(this);
        }

        void Start()
        {

            Active(type);
        }
    }
}
