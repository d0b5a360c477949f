/*
 * Opens VK's mobile share page for ApplicationLink, with a title made of fixed text around the
 * saved high score.
 */
using UnityEngine;

public class ShareVK : MonoBehaviour
{
    public string ApplicationLink; // додаток в плєй маркеті 
    public string headerMessege;

    public void SHAREVK()
    {
        Application.OpenURL("http://m.vk.com/share.php?url=" +
                            ApplicationLink + "&title=Я набрал " + PlayerPrefs.GetInt("HIGHTSCORE") +
                            " очков, сможешь побить ?");
    }
}
