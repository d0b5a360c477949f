/*
 * Opens Twitter's tweet-intent page with text built from textMessege, fixed words and the saved
 * high score, plus ApplicationLink as the url parameter.
 */
using UnityEngine;

public class ShareTwitter : MonoBehaviour
{
    public string ApplicationLink; // лінка на додаток в гугл плєй 
    public string textMessege; // текст повідомлення 

    public void SHARETWITTER()
    {
        // HIGHTSCORE reads 0 when no score was ever saved.
        Application.OpenURL("http://twitter.com/intent/tweet" + "?text=" + textMessege
                                                                           + " Мой рекорд " +
                                                                           PlayerPrefs.GetInt("HIGHTSCORE")
                                                                           + ", сможешь побить ?" + "&url=" +
                                                                           ApplicationLink);
    }
}
