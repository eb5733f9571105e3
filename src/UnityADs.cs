using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Test button that shows a video ad and writes the result to the log text.
/// </summary>
public class UnityADs : MonoBehaviour 
{

	public Text log;

	void Start () 
	{
		// Second argument false means live ads, not test mode.
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnGUI(){
		// OnGUI runs every frame, so the label follows readiness; pressing before ready still
		// calls Show.
		if (GUI.Button (new Rect (10, 10, 150, 50), 
		               Advertisement.IsReady () ? "Show Ad" : "Waiting...")) {
			// Show with default zone and print result to debug log
			ShowOptions options = new ShowOptions();
			options.resultCallback = result => {
				log.text = result.ToString();
				Debug.Log(result.ToString());
			};
			// Null uses the default placement.
			Advertisement.Show(null, options);
		}
	}
}
