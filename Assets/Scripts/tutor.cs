using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class tutor : MonoBehaviour {
	public Text text1, text2, text3;
	public Image image1;
	public Image imageTutor;
	/// <summary>
	/// Runs only after tap to start; until then the overlay stays as it is.
	/// </summary>
	public void FixedUpdate(){
		if (Server.tapToStart == true) {
			//проверка тренировались ли мы уже, если да, то удаляем обучалку, если нет, то делаем её полупрозрачной
			if (PlayerPrefs.GetInt ("TRENER") == 0) {
				//делаем элементы обучалки полупркозрачньными
				text1.color = new Color (text1.color.r, text1.color.g, text1.color.b, imageTutor.color.a);
				// Each text keeps its own RGB and copies only the alpha of imageTutor, so they
				// fade together with the background.
				text2.color = new Color (text2.color.r, text2.color.g, text2.color.b, imageTutor.color.a);
				text3.color = new Color (text3.color.r, text3.color.g, text3.color.b, imageTutor.color.a);
				image1.color = new Color (image1.color.r, image1.color.g, image1.color.b, imageTutor.color.a);
			}else{
				//уничтожаем обучалку
				Destroy (gameObject);
			}
		}
	}
}
