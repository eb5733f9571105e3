/*
 * Shows the game-over dialog for mini-games, reachable through the static instance set in Awake.
 * GameOver stops play, opens the dialog, shows the score and coins, and passes the negated coin
 * count to UpdateCoin.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HandleGameOverMiniGame : MonoBehaviour {

    public static HandleGameOverMiniGame instance;
    void Awake() {
        instance = this;
        dialogGameOver.SetActive(false);
    }

    public GameObject dialogGameOver;

    public Text textScore;
    public Text textCoin;

    public Animator anim;

    public void GameOver(int iScore, int iCoin) {
        GlobalVariableMiniGame.isPlayMiniGame = false;
        
        dialogGameOver.SetActive(true);
        anim.SetInteger("open", 1);

        textScore.text = iScore.ToString();
        textCoin.text = iCoin.ToString();

        GameTalkingManager.Instance.UpdateCoin(-iCoin);
    }

    public void OnClickContinue() {
        GlobalVariableMiniGame.isPlayMiniGame = true;

        anim.SetInteger("open", 0);
        StartCoroutine(wait());

    }
    /// <summary>
    /// The reload waits 0.5 s after the close parameter is set. The AA level lives in a static
    /// field, which survives a reload, so it is reset to 1 here for that scene.
    /// </summary>
    IEnumerator wait() {
        yield return new WaitForSeconds(0.5f);

        if(Application.loadedLevelName.Equals("AAGamePlay") )
        {
            MiniGame.AA.Utils.level = 1;
        }
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnClickQuit() {
        Application.LoadLevel(MinionTalking.Constrains.STR_SCENE_SELECTMINIGAMES);
    }
}
