/*
 * Runs a skin shop screen. LEFT and RIGHT step the camera 5 units along z between skins and move a
 * 1-based counter `numb` and a 0-based index `arrPos` together. SETPRICE then fills the price and
 * action labels from PlayerPrefs and the static `price`, `tupe` and `buy` fields. BUY records the
 * chosen skin in PlayerPrefs, and OFFSETGAMEOPEN resets the statics and loads the "Global" scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[Serializable]
public class SHOP : MonoBehaviour
{
	public Transform cameraPos;

	/// <summary>
	/// Resting camera z after the last move; each move targets this plus or minus 5, then stores
	/// the snapped result here.
	/// </summary>
	public float oldPos = 0;
	public byte numb;
	public byte max;

	public Image leftButtSpr ;
	public Image rightButtSpr ;
	public Button leftButt;
	public Button rightButt;

	public Text priceText ;
	public Text buyText ;

	/// <summary>
	/// Static so other scripts can set it; this class only ever resets it to 0.
	/// </summary>
	[NonSerialized]
	public static int price ;
	[NonSerialized]
	public static byte buy = 0;

	[NonSerialized]
	public static byte tupe;

	public GameObject[] skinsArr;
	public Animation[] skinsAnimArr;

	public byte arrPos = 0;

	public byte[] shopPriceMoney;
	public byte[] shopPriceRecord;

	/// <summary>
	/// Moving left from `numb` 3 gives 2, which re-enables the right button's full alpha; reaching
	/// 1 instead dims the left button to 0.5. The buttons are re-enabled at the end even when no
	/// move happens.
	/// </summary>
	public virtual IEnumerator LEFT()
	{
		if (numb > 1)
		{
			numb -= 1;

			if (numb == 1)
			{
				Color leftColor = leftButtSpr.color;
				leftColor.a = 0.5f;
				leftButtSpr.color = leftColor;
			}
			else
			{
				Color rightColor = rightButtSpr.color;
				rightColor.a = 1;
				rightButtSpr.color = rightColor;
			}

			// Blocks further presses until the camera finishes, so `oldPos` and `arrPos` stay in
			// step.
			leftButt.interactable = false;
			rightButt.interactable = false;

			skinsArr[arrPos - 1].SendMessage("GiveMeYourPriceBitch");

			arrPos -= 1;

			StartCoroutine_Auto(SETPRICE());

			// Steps of 0.5 take ten iterations for the 5-unit move. WaitForSeconds lasts at least
			// one frame, and the snap below removes float drift.
			while (cameraPos.position.z < oldPos + 5)
			{
				Vector3 stepPos = cameraPos.position;
				stepPos.z = cameraPos.position.z + 0.5f;
				cameraPos.position = stepPos;

				yield return new WaitForSeconds(0.001f);
			}

			Vector3 endPos = cameraPos.position;
			endPos.z = oldPos + 5;
			cameraPos.position = endPos;
			oldPos = cameraPos.position.z;
		}

		leftButt.interactable = true;
		rightButt.interactable = true;
	}

	public virtual IEnumerator RIGHT()
	{
		if (numb < max)
		{
			if (numb == 1)
			{
				Color leftColor = leftButtSpr.color;
				leftColor.a = 1;
				leftButtSpr.color = leftColor;
			}

			// With `max` 2 and `numb` 1, both this branch and the one above run, so left brightens
			// and right dims in one press.
			if (numb == max - 1)
			{
				Color rightColor = rightButtSpr.color;
				rightColor.a = 0.5f;
				rightButtSpr.color = rightColor;
			}

			numb += 1;

			leftButt.interactable = false;
			rightButt.interactable = false;

			skinsArr[arrPos + 1].SendMessage("GiveMeYourPriceBitch");

			arrPos += 1;

			StartCoroutine_Auto(SETPRICE());

			while (cameraPos.position.z > oldPos - 5)
			{
				Vector3 stepPos = cameraPos.position;
				stepPos.z = cameraPos.position.z - 0.5f;
				cameraPos.position = stepPos;

				yield return new WaitForSeconds(0.001f);
			}

			Vector3 endPos = cameraPos.position;
			endPos.z = oldPos - 5;
			cameraPos.position = endPos;
			oldPos = cameraPos.position.z;
		}

		leftButt.interactable = true;
		rightButt.interactable = true;
	}

	public virtual IEnumerator SETPRICE()
	{
		// Waits a frame before reading the static fields.
		yield return null;

		if (tupe == 1)
		{
			// OBJECTBUY is 0 when unset or 1 when bought, so `buy` becomes 2 for unbought and 1
			// for owned.
			buy = (byte)(2 - PlayerPrefs.GetInt("OBJECTBUY" + arrPos));
			if (buy == 2)
			{
				priceText.text = price + " CRYSTALS";

				if (PlayerPrefs.GetInt("MONEY") >= price)
				{
					buyText.text = "BUY";
				}
				else
				{
					buyText.text = "NOT ENOUGH CRYSTALS";
				}
			}
			else if (PlayerPrefs.GetInt("OBJECTSET" + arrPos) == 1)
			{
				buyText.text = "SET";
				priceText.text = "OPENED";
			}
			else
			{
				buyText.text = "APPLY";
				priceText.text = "OPENED";
			}
		}
		else if (tupe == 2)
		{
			// `buy` is not recomputed on this path, so it keeps whatever value was last set.
			if (buy == 1)
			{
				if (PlayerPrefs.GetInt("OBJECTSET" + arrPos) == 1)
				{
					buyText.text = "SET";
				}
				else
				{
					buyText.text = "APPLY";
				}

				priceText.text = "OPENED";
			}
			else
			{
				priceText.text = price + " SCORE";
				buyText.text = "YOUR SCORE " + PlayerPrefs.GetInt("HIGHTSCORE");
			}
		}
	}

	public virtual void Awake()
	{
		tupe = 1;

		StartCoroutine_Auto(SETPRICE());
	}

	public virtual void BUY()
	{
		// The label doubles as state: "SET" means the skin is already applied, and nothing
		// happens.
		if (buyText.text != "SET")
		{
			if (tupe == 1)
			{
				if (buy == 2 && PlayerPrefs.GetInt("MONEY") >= price)
				{
					PlayerPrefs.SetInt("MONEY", PlayerPrefs.GetInt("MONEY") - price);

					skinsArr[arrPos].SendMessage("IBuyYouNiger");

					buyText.text = "SET";
					priceText.text = "OPENED";

					// Clears every skin's OBJECTSET flag so only the chosen index stays at 1.
					for (int i = 0; i < skinsArr.Length; i++)
					{
						PlayerPrefs.SetInt("OBJECTSET" + i, 0);
					}

					PlayerPrefs.SetInt("OBJECTSET" + arrPos, 1);
					PlayerPrefs.SetInt("OBJECTBUY" + arrPos, 1);

					PlayerPrefs.SetInt("OBJECTSETSKIN", arrPos);

					OFFSETGAMEOPEN();
				}

				if (buy == 1)
				{
					buyText.text = "SET";
					priceText.text = "OPENED";

					for (int i = 0; i < skinsArr.Length; i++)
					{
						PlayerPrefs.SetInt("OBJECTSET" + i, 0);
					}

					PlayerPrefs.SetInt("OBJECTSET" + arrPos, 1);
					PlayerPrefs.SetInt("OBJECTBUY" + arrPos, 1);

					PlayerPrefs.SetInt("OBJECTSETSKIN", arrPos);

					OFFSETGAMEOPEN();
				}
			}
			else if (tupe == 2)
			{
				if (buy == 1)
				{
					buyText.text = "SET";
					priceText.text = "OPENED";

					for (int i = 0; i < skinsArr.Length; i++)
					{
						PlayerPrefs.SetInt("OBJECTSET" + i, 0);
					}

					PlayerPrefs.SetInt("OBJECTSET" + arrPos, 1);
					PlayerPrefs.SetInt("OBJECTBUY" + arrPos, 1);

					PlayerPrefs.SetInt("OBJECTSETSKIN", arrPos);

					OFFSETGAMEOPEN();
				}
			}
		}
	}

	public virtual void OFFSETGAMEOPEN()
	{
		price = 0;
		tupe = 0;
		buy = 0;

		// This runs after the purchase is deducted, so thresholds compare against the new balance.
		// For example, with prices {10, 50} and 30 crystals left, only SHOWSHOPMON0 is set. Flags
		// are only ever raised here, never cleared.
		for (byte i = 0; i < shopPriceMoney.Length; i++)
		{
			if (shopPriceMoney[i] <= PlayerPrefs.GetInt("MONEY"))
			{
				PlayerPrefs.SetInt("SHOWSHOPMON" + i, 1);
			}
		}

		for (byte m = 0; m < shopPriceRecord.Length; m++)
		{
			if (shopPriceRecord[m] <= PlayerPrefs.GetInt("HIGHTSCORE"))
			{
				PlayerPrefs.SetInt("SHOWSHOPSCORE" + m, 1);
			}
		}

		Application.LoadLevel("Global");
	}

	public virtual void FixedUpdate()
	{
		// Restarts the current skin's animation whenever it stops, which keeps it looping.
		if (!skinsAnimArr[arrPos].isPlaying)
		{
			skinsAnimArr[arrPos].Play();
		}
	}

	public virtual IEnumerator Start()
	{
		// Eases the camera down, each step covering a quarter of the remaining gap: from y 10.28
		// the next is 9.28, then 8.53. The gap never closes in floats, so the loop stops within 0.01
		// of it and the final assignment lands exactly on 6.28.
		while (cameraPos.position.y > 6.29f)
		{
			Vector3 stepPos = cameraPos.position;
			stepPos.y = cameraPos.position.y - ((cameraPos.position.y - 6.28f) / 4);
			cameraPos.position = stepPos;

			yield return new WaitForSeconds(0.01f);
		}

		Vector3 endPos = cameraPos.position;
		endPos.y = 6.28f;
		cameraPos.position = endPos;
	}
}
