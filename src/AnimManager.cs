/*
 * Holds the animator state names that PlayerControl passes to Animator.Play, grouped into singing,
 * eating, reactions, listening, gift and swipe states. Each string must match a state name in the
 * character's animator controller exactly, because Play looks states up by name.
 */
using UnityEngine;

public class AnimManager
{
    public const string STR_Idle = "Idle";
    public const string STR_StartSing = "StartSing";
    public const string STR_Singing = "Singing";
    public const string STR_EndSing = "EndSing";
    public const string STR_EatIceCream = "EatIceCream";
    public const string STR_EatBanana = "EatBanana";
    public const string STR_EatApple = "EatApple";
    public const string STR_Fall = "Fall";
    public const string STR_Hit = "Hit";
    public const string STR_Laught = "Laught";
    public const string STR_StartListen = "StartListen";
    public const string STR_Listening = "Listening";
    public const string STR_EndListen = "EndListen";
    public const string STR_Lipsync = "Lipsync";

    public const string STR_TakeGift = "TakeGift";
    public const string STR_IdleGift = "IdleGift";
    public const string STR_EndTakeGift = "EndTakeGift";
    public const string STR_OpenGift1 = "OpenGift1";
    public const string STR_OpenGift2 = "OpenGift2";
    public const string STR_OpenGift3 = "OpenGift3";

    /// <summary>
    /// PlayerControl plays VuotTrai for a leftward horizontal drag on the head and VuotPhai for a
    /// rightward one.
    /// </summary>
    public const string STR_VuotTrai = "VuotTrai";
    public const string STR_VuotPhai = "VuotPhai";
}
