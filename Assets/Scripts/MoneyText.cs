/*
 * Raises the text toward y 3.4 while fading it, and destroys the parent once past y 3.2.
 */
using System;
using UnityEngine;

[Serializable]
public class MoneyText : MonoBehaviour
{
	public Transform textPos;

	public TextMesh textMesh;

	public GameObject parent;

	public virtual System.Collections.IEnumerator UP()
	{
		Color startColor = textMesh.color;
		startColor.a = 1f;
		textMesh.color = startColor;
		while (textPos.position.y < 3.4f)
		{
			Color color = textMesh.color;
			// Alpha is 1 at y 0 and reaches 0 at y 2.8. Each 0.01 s step covers 1/50 of the
			// remaining gap, so at y 1.4 it rises 0.04 with alpha 0.5.
			color.a = (2.8f - textPos.position.y) / 2.8f;
			textMesh.color = color;
			Vector3 position = textPos.position;
			position.y += (3.4f - textPos.position.y) / 50f;
			textPos.position = position;
			if (textPos.position.y > 3.2f)
			{
				UnityEngine.Object.Destroy(parent);
			}
			yield return new WaitForSeconds(0.01f);
		}
	}
}
