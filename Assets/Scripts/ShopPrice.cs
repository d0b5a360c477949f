/*
 * Holds one shop item's price and purchase state. Awake derives that state from saved preferences,
 * and on request the values are copied into SHOP's static fields.
 */
using UnityEngine;

public class ShopPrice : MonoBehaviour
{
    public int price;
	public byte buy; // 0 - не куплено  // 1 - уже куплено  2 - висвічування реклами
	public byte tupe; // 1 - скіни ззам 
	public byte numb; // номер 
	public void Awake ()
	{
	 // Example: an unset OBJECTBUY key for this numb reads 0 and gives buy 2, while a stored 1
	 // gives buy 1. The byte cast wraps any other value.
	 if(tupe == 1)
		buy = (byte)( 2 - PlayerPrefs.GetInt("OBJECTBUY" + numb));
	 // Record-priced items count as owned once the saved high score reaches price; otherwise buy
	 // keeps its inspector value.
	 if (tupe == 2)
		if (PlayerPrefs.GetInt ("HIGHTSCORE") >= price)
			buy = 1;


	}

    /// <summary>
    /// Copies price, buy and tupe into SHOP's static fields.
    /// </summary>
    public void GiveMeYourPriceBitch()
    {
        SHOP.price = price;
        SHOP.buy = buy;
        SHOP.tupe = tupe;
    }

    /// <summary>
    /// Marks this item as bought in memory only; no preference is written here.
    /// </summary>
    public void IBuyYouNiger()
    {
        buy = 1;
    }

}
