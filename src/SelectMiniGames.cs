/*
 * Builds the mini-game menu. At start it hides all listed entries, then spawns one entry per
 * configured game, passing the game's name, icon and scene to it and parenting it under the
 * content container. Closing the menu loads the gameplay scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Serializable so each game's name, icon and scene can be set in the inspector.
/// </summary>
[Serializable]
public class MiniGameInfo
{
	public string nameGame;
	public Sprite iconGame;
	public string nameScene;
}

public class SelectMiniGames : MonoBehaviour 
{
	public List<MiniGameInfo> listGames;
	public GameObject miniGameEntryPre;
	public Transform content;
	public List<GameObject> listMiniGameObject;

	void Start()
	{
		HiddenAllObject ();
		foreach (MiniGameInfo item in listGames) 
		{
			SpawnInfoMiniGame(item);
		}
	}

	public void HiddenAllObject()
	{
		foreach (GameObject itemGO in listMiniGameObject) 
		{
			if(itemGO.activeInHierarchy)
			    itemGO.SetActive(false);
		}
	}
	public void SpawnInfoMiniGame(MiniGameInfo minigameInfo)
	{
		foreach (GameObject item in listMiniGameObject) 
		{
			if (!item.activeInHierarchy) 
			{
				item.GetComponent<GameMiniEntry>().SetUpData(minigameInfo.nameGame , minigameInfo.iconGame , minigameInfo.nameScene);
				item.SetActive(false);
			}
		}
		GameObject itemGO = Instantiate (miniGameEntryPre);
		
		itemGO.GetComponent<GameMiniEntry> ().SetUpData (minigameInfo.nameGame,
		                                      minigameInfo.iconGame,
		                                      minigameInfo.nameScene);

		itemGO.transform.SetParent (content);
		// Resets scale after reparenting so the entry is not resized by the container.
		itemGO.transform.localScale = Vector3.one;
		listMiniGameObject.Add (itemGO);
	}
	public void BtnClose_OnClick(){
		Application.LoadLevel (MinionTalking.Constrains.STR_SCENE_GAMEPLAY);
	}
}
