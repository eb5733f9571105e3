/*
 * Which trap types get created: type 1, types 1 and 2, or all three.
 */
using UnityEngine;

namespace MiniGame.Penguin
{
	public enum TypeCreateTrap
	{
		type1,
		type1N2,
		type1N2N3
	}
}
