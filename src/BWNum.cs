/*
 * Shows a single digit by enabling only the sprite whose array index equals it; the second
 * overload first picks that digit from a number's decimal text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BWNum : MonoBehaviour {

    [SerializeField]
    private SpriteRenderer[] characters;

    [SerializeField]
    public int valueOfnum;

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	}

    public void SetNum(int num)
    {
        valueOfnum = num;
        for (int i = 0; i < characters.Length; i++)
        {
            if (i == num)
                characters[i].gameObject.SetActive(true);
            else
                characters[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Example: score 472, index 1 yields '7', showing characters[7].
    /// </summary>
    public void SetNum(int score, int index)
    {
        char pNum = score.ToString()[index];
        SetNum(int.Parse(pNum.ToString()));
    }

}
