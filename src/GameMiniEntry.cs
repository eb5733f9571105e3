/*
 * Represents one entry in a mini-game list. SetUpData stores a name, icon and scene name and
 * displays the first two, and a click loads that scene. Each time the entry is enabled, the time
 * scale is set back to 1 and ChangeOrientation.set_Orientation(false) is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMiniEntry : MonoBehaviour {

    public string nameGame;
    public Sprite iconGame;
    public string nameScene;

    public Text textNameGame;
    public Image imageIconGame;

    // Use this for initialization
    void Start () {
        
    }

    void OnEnable() {
        Time.timeScale = 1;
        ChangeOrientation.set_Orientation (false);
    }

    public void SetUpData(string nameGame, Sprite iconGame, string nameScene) {
        
        this.nameGame = nameGame;
        this.iconGame = iconGame;
        this.nameScene = nameScene;

        ShowGameInfo ();
    }

    private void ShowGameInfo() {
        textNameGame.text = nameGame;
        imageIconGame.sprite = iconGame;
    }

    public void OnClick () {
        Application.LoadLevel (nameScene);
    }
}
