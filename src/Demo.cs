/*
 * Runs a pause dialog with continue, sound toggle and quit buttons, driving
 * SoundMiniGame.SoundManager. The sound icon is refreshed on enable and after each toggle from the
 * static GlobalVariableMiniGame.isMuteSound flag, so it follows the mute state across scenes. Quit
 * loads the mini-game selection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using SoundMiniGame;

public class Demo : MonoBehaviour {

    public GameObject objPause;

    public Sprite SoundOn;
    public Sprite SoundOff;

    public Image imgSound;

    public int i;


	// Use this for initialization
	void Start () {
        objPause.SetActive(false);
	}

    void OnEnable() {
        set_ImageSound ();
	}

    private void set_ImageSound() {
        if (GlobalVariableMiniGame.isMuteSound == true) {
            imgSound.sprite = SoundOn;
        } else {
            imgSound.sprite = SoundOff;
        }
    }
	
    public void show_DialogPause() {
        objPause.SetActive(true);
    }

    public void OnClick_Continue() {
        objPause.SetActive(false);
    }

    public void OnClick_Sound() {
        SoundManager.instance.changeMuteSound();
        set_ImageSound ();
    }

    public void OnClick_Quit() {
        objPause.SetActive(false);
        Application.LoadLevel (MinionTalking.Constrains.STR_SCENE_SELECTMINIGAMES);
    }
}
