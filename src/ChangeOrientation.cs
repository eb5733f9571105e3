/*
 * Static helper setting the screen to landscape-left or portrait from one flag.
 */
using UnityEngine;

public class ChangeOrientation : MonoBehaviour
{
	public static void set_Orientation (bool isLanscape)
	{
		if (isLanscape)
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		else
			Screen.orientation = ScreenOrientation.Portrait;
	}
}
