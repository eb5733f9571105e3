/*
 * Turns input and UI calls into character animations and sounds. Mouse clicks raycast against
 * layerTouch, and TouchAction reacts to the tag of the collider that was hit: the body laughs, the
 * head is hit and the gift box opens. Dragging a touch then laughs or plays a swipe animation, but
 * only after a click hit has set the head or body flag. Two pieces of state gate everything:
 * m_isSinging, which any interrupting animation clears while stopping the song, and isStartFall,
 * after which most methods play nothing.
 */
using UnityEngine;
using System.Collections;
public class PlayerControl : MonoBehaviour
{
    /// <summary>
    /// Only colliders on these layers are hit by the click raycast.
    /// </summary>
    public LayerMask layerTouch;

    private Animator anim;
    private Coroutine m_coroutine;
    private bool m_isSinging;

    private bool m_isPlayAnimGift;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    /// <summary>
    /// Hits count toward a fall only while this is false; at its default of true, every head tap
    /// just replays Hit. Nothing in this class changes it.
    /// </summary>
    public bool isEndHit = true;
    public int numHit;


    /// <summary>
    /// Once this is true, every play method except PlayAnimListening, PlayAnimEndListen and
    /// PlayAnimLipsync returns without playing; this class never sets it back to false.
    /// </summary>
    public bool isStartFall = false;

    /// <summary>
    /// Minimum per-frame drag, in screen pixels, along the dominant axis before the drag counts as
    /// a gesture.
    /// </summary>
    public float maxDeltaPosition = 3.0f;

    public int currentFingerID = -1;

    private bool m_isTouchInHead;
    private bool m_isTouchInBody;
    // Update is called once per frame
    void Update()
    {   
        #region Touch on Mouse
        if(Input.GetMouseButtonDown(0))
        {
            // The flags are cleared on every press, so a press that misses both colliders disables
            // drag gestures until the next hit.
            m_isTouchInHead = false;
            m_isTouchInBody = false;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit rh;
            if(Physics.Raycast(ray, out rh, Mathf.Infinity, layerTouch))
            {
                TouchAction(rh.collider);
            }

        }
        #endregion
        #region Touch on Screen
        // Only the first touch is read. The head and body flags come from the mouse-down branch
        // above, which touches reach through Unity's mouse simulation
        // (Input.simulateMouseWithTouches, on by default).
        if (Input.touchCount > 0)
        {
            if(Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 delta = Input.GetTouch(0).deltaPosition;
                float absDeltaPosY = Mathf.Abs (delta.y);
                float absDeltaPosX = Mathf.Abs (delta.x);

                // For example, a drag of (1, 5) is vertical and above 3, so the character laughs;
                // a drag of (-4, 1) on the head is horizontal, so VuotTrai plays. Moved fires on
                // every frame the finger moves, so a long drag replays these animations
                // repeatedly.
                if(absDeltaPosY > absDeltaPosX)
                {
                    if (m_isTouchInHead || m_isTouchInBody) {
                        if(absDeltaPosY > maxDeltaPosition)
                        {
                            // A vertical drag started on the head resets the hit count before
                            // laughing.
                            if(m_isTouchInHead)
                                numHit = 0;
                            Laught();
                        }

                    }
                }
                else {
                    if(m_isTouchInHead && absDeltaPosX > maxDeltaPosition)
                    {
                        if(delta.x > 0)
                        {
                            PlayAnimVuotPhai();
                        }
                        else
                        {
                            PlayAnimVuotTrai();
                        }
                    }
                }

            }
        }
        #endregion
    }

    public void TouchAction(Collider collider)
    {
        // While the shop is open, taps reach no animation, although the press has already cleared
        // the drag flags.
        if (GameTalkingManager.Instance.isInShop) {
            return;
        }
        switch(collider.tag)
        {
            case MinionTalking.Constrains.TAG_BODY_COLLIDER:
                m_isTouchInBody = true;
                Laught();
                break;
            case MinionTalking.Constrains.TAG_HEADER_COLLIDER:
                m_isTouchInHead = true;
                Hit();
                break;
            case MinionTalking.Constrains.TAG_GIFTBOX_COLLIDER:
                // A tap on the gift box opens it only after PlayAnimIdleTakeBox has armed
                // m_isPlayAnimGift; opening the box disarms it again.
                if(m_isPlayAnimGift)
                    PlayAnimOpenBox();
                break;
        }
    }

    #region Play Anim Method

    /// <summary>
    /// With isEndHit false, hits count up: the first two replay Hit, and the third plays Fall, sets
    /// isStartFall and resets numHit to 0.
    /// </summary>
    private void Hit()
    {
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }

        if(isStartFall)
            return;

        if(!isEndHit)
        {
            numHit = numHit + 1;
            if(numHit >= 3)
            {
                // PlayAnimFall must run before isStartFall is set, because it returns early once
                // the flag is true.
                PlayAnimFall();
                isStartFall = true;
                numHit=0;
                return;
            }
        }
        // Normalized time 0 restarts Hit from its beginning even if it is already playing.
        anim.Play(AnimManager.STR_Hit, -1, 0);
        Debug.Log("hit");
    }

    public void PlayAnimFall()
    {
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }
        if(isStartFall)
            return;
        anim.Play(AnimManager.STR_Fall);
    }

    private void Laught()
    {
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }
        if(isStartFall)
            return;
        anim.Play(AnimManager.STR_Laught);
    }

    private void PlayAnimVuotTrai()
    {
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }

        if(isStartFall)
            return;
        // Swipes reset the hit count, so hits interrupted by a swipe start again at zero.
        numHit = 0;
        anim.Play(AnimManager.STR_VuotTrai, -1, 0);
    }

    private void PlayAnimVuotPhai()
    {
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }
        if(isStartFall)
            return;
        numHit = 0;
        anim.Play(AnimManager.STR_VuotPhai, -1, 0);
    }

    public void PlayAnimGift()
    {
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }

        if(isStartFall)
            return;
        PlayAnimTakeBox();
    }

    public void PlayAnimIdle()
    {
        if(isStartFall)
            return;

        anim.Play(AnimManager.STR_Idle);
    }

    public void PlayAnimEat()
    {
        if(isStartFall)
            return;

        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }

        // Random.Range with int arguments excludes the upper bound, giving 0, 1 or 2, which is one
        // index per entry of the three-element array.
        int ran = Random.Range(0,3);
        string[] listAnimEat = {AnimManager.STR_EatIceCream,AnimManager.STR_EatBanana,AnimManager.STR_EatApple};
        Debug.Log("ran" + ran);
        anim.Play(listAnimEat[ran]);
        MinionSoundManager.Instance.PlaySoundEat();

    }

    public void PlayAnimTakeBox()
    {
        if(isStartFall)
            return;
        anim.Play(AnimManager.STR_TakeGift);
        MinionSoundManager.Instance.PlaySoundTakeBox();
    }

    public void PlayAnimIdleTakeBox()
    {
        if(isStartFall)
            return;
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }
        anim.Play(AnimManager.STR_IdleGift);
        m_isPlayAnimGift = true;
    }

    public void PlayAnimOpenBox()
    {
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }

        if(isStartFall)
            return;
        int ran = Random.Range(0,3);
        string[] listAnimOpen = {AnimManager.STR_OpenGift1,AnimManager.STR_OpenGift2,AnimManager.STR_OpenGift3};
        anim.Play(listAnimOpen[ran]);
        MinionSoundManager.Instance.PlaySoundGift();
        m_isPlayAnimGift = false;
    }

    public void PlayAnimEndOpenBox()
    {
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }
        if(isStartFall)
            return;
        anim.Play(AnimManager.STR_EndTakeGift);
    }

    public void PlayAnimTakeMicro()
    {
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }

        if(isStartFall)
            return;
        anim.Play(AnimManager.STR_StartSing);
    }

    /// <summary>
    /// Starts the song and schedules its end after the current audio length. Any previous timer is
    /// stopped first, so only the latest song ends the singing.
    /// </summary>
    public void PlayAnimSinging()
    {
        if(isStartFall)
            return;
        anim.Play(AnimManager.STR_Singing);
        MinionSoundManager.Instance.PlaySoundSing();
        m_isSinging = true;
        if(m_coroutine != null)
            StopCoroutine(m_coroutine);
        m_coroutine = StartCoroutine(WaitSinging(MinionSoundManager.Instance.GetCurrentAudioLenght()));
    }

    public void PlayAnimEndSinging()
    {
        if(isStartFall)
            return;
        // Every interrupting method clears m_isSinging, so an interrupted song reaches this point
        // with the flag false and EndSing is skipped.
        if(m_isSinging)
        {
            anim.Play(AnimManager.STR_EndSing);
        }
    }

    public void PlayAnimStartListen()
    {
        if(isStartFall)
            return;
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }
        anim.Play(AnimManager.STR_StartListen);
    }

    /// <summary>
    /// Unlike the other play methods, the listening and lipsync methods ignore isStartFall.
    /// </summary>
    public void PlayAnimListening()
    {
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }
        anim.Play(AnimManager.STR_Listening);
    }

    public void PlayAnimEndListen()
    {
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }
        anim.Play(AnimManager.STR_EndListen);
    }

    public void PlayAnimLipsync()
    {
        if (m_isSinging)
        {
            MinionSoundManager.Instance.StopCurrentAudio();
            m_isSinging = false;
        }
        anim.Play(AnimManager.STR_Lipsync);
    }

    #endregion

    #region Actions

    /// <summary>
    /// For example, with an audio length of 12.5 s, EndSing plays 12.5 s after PlayAnimSinging
    /// unless something cleared m_isSinging first; the flag is cleared afterwards in either case.
    /// </summary>
    IEnumerator WaitSinging(float time)
    {
        Debug.Log("time" + time);
        yield return new WaitForSeconds(time);
        PlayAnimEndSinging();
        m_isSinging = false;
    }

    #endregion
}
