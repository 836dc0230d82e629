// Stand-in for DynamicText, a text component from outside this project: it keeps its text, colour,
// spacing and font, and draws nothing.
using UnityEngine;

public class DynamicText : MonoBehaviour
{
    public Color color = new Color(0, 0, 0);
    public float letterSpacing;
    public Font font;
    string text = "";

    public void SetText(string value)
    {
        text = value;
    }

    public string GetText()
    {
        return text;
    }
}
