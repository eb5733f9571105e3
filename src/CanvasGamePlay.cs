/*
 * Runs the main play-screen UI: each button forwards to PlayerControl or changes scene, and the
 * RecordVidEveryPlay on the same object gates them. While a recording is running, the gift, eat,
 * sing, mini-game and shop buttons do nothing. The record button toggles recording, hiding the ad
 * banner and turning itself red while recording, and showing the banner again when it stops.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CanvasGamePlay : MonoBehaviour
{
	RecordVidEveryPlay recordVid;
	public Image btnRecord;
    public Text test;
    public PlayerControl playerControl;
    public GameObject leftMenu;
    public GameObject rightMenu;
    public GameObject micControl;
    public Vector3 scaleDefault;

    public Text textRecording;

    string textEffect="Recording";
    public Text textLog;

    public CanvasShop canvasShop;

    public Vector3 scaleInshop;

    private Coroutine coroutinEffect;
    /// <summary>
    /// Awake runs before Start, so the banner is requested before showBanner is called.
    /// </summary>
    void Awake()
    {
        AdmobControl.RequestBanner(GoogleMobileAds.Api.AdPosition.Top);
    }
	void Start()
	{
		// The button handlers read this component's flags, so it must be found here before any
		// click arrives.
		recordVid = GetComponent<RecordVidEveryPlay>();
        AdmobControl.showBanner();
	}
	
	
	void Update()
	{
	}

    public void BtnSendGift_Onclick()
    {
        if(!recordVid.isRecording)
            playerControl.PlayAnimGift();
        Debug.Log("BtnSendGift_Onclick");

    }

    public void BtnEat_Onclick()
    {
         if(recordVid.isRecording) return;
        playerControl.PlayAnimEat();
    }

    public void BtnSinging_Onclick()
    {
         if(recordVid.isRecording) return;
        playerControl.PlayAnimTakeMicro();
        Debug.Log("BtnSinging_Onclick");
    }

    public void BtnSelectGameMini_Onclick()
    {
         if(recordVid.isRecording) return;
         AdmobControl.hideBanner();
        Application.LoadLevel(MinionTalking.Constrains.STR_SCENE_SELECTMINIGAMES);
    }

    public void BtnShop_Onclick()
    {
         if(recordVid.isRecording) return;
        leftMenu.SetActive(false);
        rightMenu.SetActive(false);
        micControl.SetActive(false);
        canvasShop.ShowShop();
        // The shop's close button reloads the scene rather than restoring this scale here.
        playerControl.transform.localScale = scaleInshop;
        AdmobControl.hideBanner();
    }

    public void BtnRecordVid_Onclick()
    {
        if(recordVid.isRecording)
		{
            AdmobControl.showBanner();
			recordVid.StopRecording();
			btnRecord.color = Color.white;

		}
		else
		{
            AdmobControl.hideBanner();
            recordVid.StartRecording();
			btnRecord.color = Color.red;
		}
    }

    public void BtnPlayLastVideo_Onclick()
    {
        if(recordVid.isRecordingFinished  == true)
        {
            AdmobControl.hideBanner();
            recordVid.PlayLastRecord();
        }
    }

    /// <summary>
    /// Restarting instead of starting a second coroutine keeps a single loop writing to
    /// textRecording. Each cycle shows "Recording." through "Recording....", one dot every 0.3 s,
    /// so a full cycle takes 1.2 s and then starts again at one dot.
    /// </summary>
    public void EffectTextRecording()
    {
        if(coroutinEffect != null)
        {
            StopCoroutine(coroutinEffect);
        }

        coroutinEffect = StartCoroutine(EffectText());
    }

    IEnumerator EffectText()
    {
        while(true)
        {
             // The base word is set and the first dot is appended before the first yield, so the
             // word is never displayed without dots.
             textRecording.text = textEffect;
             for(int i=0;i<4;i++)
             {
                 textRecording.text +=".";
                 yield return new WaitForSeconds(0.3f);
             }
        }
    }

    public void SetLog(string log)
    {
        textLog.text = log;
    }
}
