/*
 * Runs the memory board. CreateMap fills a square grid with tile prefabs, picks findOk of them at
 * random, flashes them for the player to remember and arms them as answers; Update shows how many
 * remain, runs the countdown and calls ControllerMenu.GameOver once when it runs out. The static
 * wait flag lets ControllerCheck accept clicks and checkStt lets the timer run, and both are
 * cleared when a board is built. After a win loadNext builds a larger board.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MiniGame.MemoryGame
{
	public class ControllerPanel : MonoBehaviour
	{
		private void Start()
		{
			GlobalVariableMiniGame.isPlayMiniGame = true;
			this.tmpCol = 3;
			ControllerPanel.find = 3;
			ControllerCheck.found = 0;
			this.CreateMap(this.tmpCol, ControllerPanel.find);
			this.isOutOftime = false;
		}

		private void Update()
		{
			// Time scale is forced each frame from isPlayMiniGame.
			if (!GlobalVariableMiniGame.isPlayMiniGame)
			{
				Time.timeScale = 0f;
			}
			else
			{
				Time.timeScale = 1f;
			}
			// For example find 5 with found 2 shows " 3 ".
			this.tFind.text = " " + (ControllerPanel.find - ControllerCheck.found).ToString() + " ";
			if (ControllerPanel.wait)
			{
				if (ControllerCheck.checkTips)
				{
					this.goTipsGame.SetActive(false);
					if (ControllerCheck.found == ControllerPanel.find)
					{
						ControllerPanel.checkStt = false;
						this.nextMap.SetActive(true);
						base.StartCoroutine(this.Rotate(this.nextMap.transform, 2f, 90f));
					}
				}
				this.goTipsGame.SetActive(false);
			}
			this.sTime.value = this.timeCountDown;
			if (ControllerPanel.checkStt)
			{
				this.timeCountDown -= Time.deltaTime;
			}
			if (this.timeCountDown > 0f)
			{
				// Shows the whole seconds, so 4.73 shows "4", 12.5 shows "12"; below 1 it shows "0".
				this.tTime.text = ((int)this.timeCountDown).ToString();
				return;
			}
			// isOutOftime makes the timeout report once; only Start clears it.
			if (this.isOutOftime)
			{
				return;
			}
			this.isOutOftime = true;
			ControllerMenu.instance.GameOver();
		}

		/// <summary>
		/// Builds a columns×columns grid and picks findOk distinct tiles to remember; findOk must not
		/// exceed columns*columns or the pick loop never ends.
		/// </summary>
		public void CreateMap(int columns, int findOk)
		{
			ControllerPanel.wait = false;
			ControllerPanel.checkStt = false;
			// One second per tile to find, e.g. 4 tiles give 4 seconds, counted down only after
			// changeColor sets checkStt.
			this.timeCountDown = findOk;
			this.sTime.maxValue = ControllerPanel.find;
			// Cells share the panel width less 150, e.g. 750 wide with 3 columns gives 200-unit
			// cells.
			this.sizePanel = base.GetComponent<RectTransform>().sizeDelta.x - 150f;
			this.cellSize = this.sizePanel / columns;
			base.GetComponent<GridLayoutGroup>().constraintCount = columns;
			base.GetComponent<GridLayoutGroup>().cellSize = new Vector2(this.cellSize, this.cellSize);
			this.sizeMap = columns * columns;
			for (int i = 0; i < this.sizeMap; i++)
			{
				GameObject gameObject = Object.Instantiate<GameObject>(this.goPosts, base.transform.position, Quaternion.identity);
				gameObject.transform.parent = base.transform;
				gameObject.GetComponent<RectTransform>().localScale = new Vector3(0.8f, 0.8f, 0.8f);
				gameObject.GetComponent<ControllerCheck>().stt = false;
				gameObject.GetComponent<Button>().enabled = true;
				base.StartCoroutine(this.Rotate(gameObject.transform, 2f, 90f));
			}
			this.listRandom.Clear();
			this.indexP = new int[this.sizeMap];
			for (int j = 0; j < this.sizeMap; j++)
			{
				this.indexP[j] = j;
				this.listRandom.Add(j);
			}
			this.picked = new int[findOk];
			int count = 0;
			for (int k = 0; k < this.picked.Length; k++)
			{
				this.picked[k] = -1;
			}
			// On the first pass every slot is -1, so each takes an index removed from listRandom
			// and the picks differ; 9 tiles with 3 picks leave 6 in the list.
			while (count < findOk)
			{
				for (int l = 0; l < this.picked.Length; l++)
				{
					this.pick = Random.Range(0, this.listRandom.Count);
					this.pick = this.listRandom[this.pick];
					if (this.picked[l] == -1)
					{
						count++;
						this.picked[l] = this.pick;
						this.listRandom.Remove(this.pick);
					}
				}
			}
			base.StartCoroutine(this.changeColor());
		}

		/// <summary>
		/// The loop runs as soon as the coroutine starts, but Destroy acts at frame end, so the old
		/// tiles are still children when CreateMap runs right after.
		/// </summary>
		private IEnumerator DeleteMap()
		{
			int index = 0;
			while (index < base.transform.childCount)
			{
				Object.Destroy(base.transform.GetChild(index).gameObject);
				index++;
			}
			yield return new WaitForEndOfFrame();
		}

		/// <summary>
		/// Spins tf about y at speed degrees per second for time seconds, e.g. 2 seconds at 90
		/// turns it 180 degrees, then snaps it to identity; the null checks cover a tile destroyed
		/// mid-spin.
		/// </summary>
		private IEnumerator Rotate(Transform tf, float time, float speed)
		{
			float y = tf.transform.eulerAngles.y;
			while (time > 0f)
			{
				time -= Time.deltaTime;
				y -= speed * Time.deltaTime;
				if (tf != null)
				{
					tf.rotation = Quaternion.Euler(0f, y, 0f);
				}
				if (time <= 0f && tf != null)
				{
					tf.rotation = Quaternion.identity;
				}
				yield return new WaitForEndOfFrame();
			}
		}

		private IEnumerator changeColor()
		{
			for (int i = 0; i < this.picked.Length; i++)
			{
				// Taken right after creation, while old tiles pending destruction still come first,
				// so the new tiles are the last sizeMap children, in the same order as picked.
				Button bt = base.transform.GetChild(base.transform.childCount - this.sizeMap + this.picked[i]).GetComponent<Button>();
				bt.image.sprite = this.mtCuu;
			}
			yield return new WaitForSeconds(1f);
			// A second later the old tiles are gone, so picked[i] indexes the new children
			// directly.
			for (int i = 0; i < this.picked.Length; i++)
			{
				Button bt = base.transform.GetChild(this.picked[i]).GetComponent<Button>();
				bt.image.sprite = this.mtSoi;
			}
			yield return new WaitForSeconds(1f);
			for (int i = 0; i < this.picked.Length; i++)
			{
				Button bt = base.transform.GetChild(this.picked[i]).GetComponent<Button>();
				bt.image.sprite = this.mtCuu;
				GameObject go = base.transform.GetChild(this.picked[i]).gameObject;
				go.GetComponent<ControllerCheck>().stt = true;
			}
			// Clicks open here, while the timer waits one more second.
			ControllerPanel.wait = true;
			yield return new WaitForSeconds(1f);
			ControllerPanel.checkStt = true;
		}

		public void loadFail()
		{
			// Rebuilds a board of the same size after a loss; checkGO counts calls and wraps to 0
			// every 10.
			this.checkGO++;
			if (this.checkGO != 0 && this.checkGO % 10 == 0)
			{
				this.checkGO = 0;
			}
			ControllerPanel.checkStt = false;
			this.timeCountDown = ControllerPanel.find + 1;
			ControllerCheck.found = 0;
			base.StartCoroutine(this.DeleteMap());
			this.CreateMap(this.tmpCol, ControllerPanel.find);
		}

		public void loadNext()
		{
			this.nextMap.SetActive(false);
			// The grid grows when find equals (columns-1)²: at 3 columns that is find 4, so the
			// next board is 4×4 with 5 to find; otherwise only find grows.
			if (ControllerPanel.find == (this.tmpCol - 1) * (this.tmpCol - 1))
			{
				this.tmpCol++;
				ControllerPanel.find++;
				base.StartCoroutine(this.DeleteMap());
				this.CreateMap(this.tmpCol, ControllerPanel.find);
				// found is cleared after CreateMap; clicks stay blocked until changeColor sets
				// wait.
				ControllerCheck.found = 0;
				return;
			}
			ControllerPanel.find++;
			base.StartCoroutine(this.DeleteMap());
			this.CreateMap(this.tmpCol, ControllerPanel.find);
			ControllerCheck.found = 0;
		}

		public void reload()
		{
			// Starts over at 3×3 with 3 to find; checkGO counts calls and wraps to 0 every 5.
			this.checkGO++;
			if (this.checkGO != 0 && this.checkGO % 5 == 0)
			{
				this.checkGO = 0;
			}
			this.tmpCol = 3;
			ControllerPanel.find = 3;
			base.StartCoroutine(this.DeleteMap());
			this.CreateMap(this.tmpCol, ControllerPanel.find);
			ControllerCheck.found = 0;
		}

		public GameObject goPosts;

		public int[] indexP;

		public List<int> listRandom = new List<int>();

		private int[] picked;

		private int pick;

		private float cellSize;

		private float sizePanel;

		private int findTmp;

		public int tmpCol = 3;

		public GameObject nextMap;

		public static bool checkNextMap;

		public static bool wait;

		public Text tTime;

		private float timeCountDown;

		public static bool checkStt;

		public GameObject goPlay;

		public GameObject goTipsGame;

		private int sizeMap;

		public Slider sTime;

		public Text tFind;

		private float tmptime;

		private bool isOutOftime;

		public static int find = 3;

		public GameObject goGame;

		private int checkGO;

		public bool checkDel;

		public Sprite mtSoi;

		public Sprite mtCuu;
	}
}
