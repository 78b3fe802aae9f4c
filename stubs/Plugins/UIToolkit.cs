// Stand-in for the UIToolkit plug-in (UIToolkit, UIText, UITextInstance, UI): bitmap-font text on a
// sprite sheet. Nothing is drawn or placed; each text instance keeps its text and colour.
using UnityEngine;

public class UIToolkit : MonoBehaviour
{
	public string texturePackerConfigName;
	public Material material;
	public bool prepared;

	public void loadTextureAndPrepareForUse()
	{
		prepared = true;
	}
}

// The root object that holds the toolkits.
public class UI : MonoBehaviour
{
}

public enum UITextAlignMode
{
	Left,
	Center,
	Right
}

public enum UITextVerticalAlignMode
{
	Top,
	Middle,
	Bottom
}

public class UIText
{
	public UIText(UIToolkit manager, string fontName, string textureFilename)
	{
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale, int depth, Color color, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode)
	{
		return new UITextInstance { text = text, color = color };
	}
}

public class UITextInstance
{
	public string text;
	public Color color;

	public void clear()
	{
		text = string.Empty;
	}

	public void setColorForAllLetters(Color color)
	{
		this.color = color;
	}

	/// <summary>
	/// Unlike UIToolkit, which moves the text on screen, these placement calls do nothing here.
	/// </summary>
	public void positionFromTopLeft(float percentFromTop, float percentFromLeft)
	{
	}

	public void positionFromTopRight(float percentFromTop, float percentFromRight)
	{
	}

	public void positionFromBottom(float percentFromBottom, float percentFromLeft)
	{
	}

	public void positionFromBottomRight(float percentFromBottom, float percentFromRight)
	{
	}
}
