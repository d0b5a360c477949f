using UnityEngine;
using UnityEngine.UI;

public class UIimageColor : MonoBehaviour
{
    public Color color;
    public Image textUI;
    // Update is called once per frame
    void Update()
    {
        // Sets the colour every frame, so an animated color field carries over to the image.
        textUI.color = color;
    }
}
