/*
 * Runs the pause dialog for mini-games. It requests and shows a bottom banner, and it pauses play
 * by clearing GlobalVariableMiniGame.isPlayMiniGame while the dialog is open. Continue sets the
 * flag again and hides the dialog 0.5 s after starting the close animation; the sound button
 * toggles mute and swaps the icon.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SoundMiniGame;
using GoogleMobileAds.Api;
public class HandlePauseMiniGame : MonoBehaviour {

    public GameObject objPause;

    public Sprite SoundOn;
    public Sprite SoundOff;

    public Image imgSound;

    public Animator anim;

    void Awake()
    {
        AdmobControl.RequestBanner(AdPosition.Bottom);
    }

	// Use this for initialization
	void Start () {
        objPause.SetActive(false);
        AdmobControl.showBanner();
	}

    void OnEnable() {
        set_ImageSound ();
	}

    void set_ImageSound() {
        if (GlobalVariableMiniGame.isMuteSound == true) {
            imgSound.sprite = SoundOff;
        } else {
            imgSound.sprite = SoundOn;
        }
    }
	
    public void show_DialogPause() {
        
        // A close still pending from Continue would hide the dialog while the game stays paused.
        StopAllCoroutines();
        GlobalVariableMiniGame.isPlayMiniGame = false;
        objPause.SetActive(true);
        anim.SetInteger("open", 1);
    }

    public void OnClick_Continue() {
        GlobalVariableMiniGame.isPlayMiniGame = true;

        anim.SetInteger("open", 0);

        StartCoroutine(wait());
    }

    IEnumerator wait() {
        yield return new WaitForSeconds(0.5f);
        objPause.SetActive(false);
    }

    public void OnClick_Sound() {
        SoundManager.instance.changeMuteSound();
        set_ImageSound ();
    }

    public void OnClick_Quit() {
        anim.SetInteger("open", 0);

        // The flag is static, so it is set back to true before leaving rather than carried into
        // the next scene as false.
        GlobalVariableMiniGame.isPlayMiniGame = true;

        objPause.SetActive(false);
        Application.LoadLevel (MinionTalking.Constrains.STR_SCENE_SELECTMINIGAMES);
    }
}
