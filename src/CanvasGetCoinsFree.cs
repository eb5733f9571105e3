/*
 * Lets the player watch a Unity Ads video for coins. Start refreshes and displays the coin count
 * and initializes ads, the button waits for an ad, and a finished view updates the coins and the
 * label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class CanvasGetCoinsFree : MonoBehaviour {

    public Text textCoins;
    private Coroutine coroutine;
    public int timeWait = 15;
	// Use this for initialization
	void Start () {
        GameTalkingManager.Instance.GetCoins();
        ShowCoins();
        string gameId = "YOUR_UNITY_ADS_GAME_ID";
        // The second argument is the test-mode flag, which is off here.
        Advertisement.Initialize(gameId, false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowCoins()
    {
        textCoins.text = GameTalkingManager.Instance.coins.ToString();
    }

    public void Btn_ShowAds()
    {
        if(coroutine != null)
            StopCoroutine(coroutine);
        coroutine = StartCoroutine(WaitingAds());
    }

    public void ShowAds()
    {
        ShowOptions option = new ShowOptions();

        option.resultCallback = (ShowResult result) => { 
            // Only a fully watched ad changes the coins; skipped or failed views leave them
            // unchanged.
            if(result == ShowResult.Finished)
            {
                GameTalkingManager.Instance.UpdateCoin(-MinionTalking.Constrains.Coin_VideoAds_Reward);
                ShowCoins();
            }
        };
        
        Advertisement.Show(null,option);
    }

    /// <summary>
    /// Polls once a second for up to timeWait checks, then shows the ad whether or not it became
    /// ready. With timeWait 15 and an ad that is ready on the third check, the ad shows after about
    /// 2 s; if it never becomes ready, ShowAds still runs after about 15 s.
    /// </summary>
    IEnumerator WaitingAds()
    {
        int t = 0;
        while(t<timeWait && !Advertisement.IsReady(null))
        {
            yield return new WaitForSeconds(1.0f);
            t++;
        }
        ShowAds();
    }
}
