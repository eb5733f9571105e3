/*
 * The game's states: waiting, playing, paused or over.
 */
using UnityEngine;
namespace MiniGame.Penguin
{
	public enum StateGames
	{
		wait,
		playing,
		pause,
		gameover
	}
}
