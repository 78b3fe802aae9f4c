// Stand-in for the UIToolkit plug-in (UIToolkit, UIText, UITextInstance, UI): bitmap-font text on a
// sprite sheet. Nothing is drawn; each text instance keeps its text, colour and place on the screen.
using System.Collections.Generic;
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
	public readonly UIToolkit manager;
	public readonly List<UITextInstance> instances = new List<UITextInstance>();

	public UIText(UIToolkit manager, string fontName, string textureFilename)
	{
		this.manager = manager;
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale, int depth, Color color, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode)
	{
		UITextInstance instance = new UITextInstance { text = text, color = color, alignMode = alignMode, verticalAlignMode = verticalAlignMode };
		instance.position = new Vector2(xPos, yPos);
		instances.Add(instance);
		return instance;
	}
}

public class UITextInstance
{
	public string text;
	public Color color;
	public UITextAlignMode alignMode;
	public UITextVerticalAlignMode verticalAlignMode;

	// Where the text stands, as fractions of the screen from the top left.
	public Vector2 position;

	public void clear()
	{
		text = string.Empty;
	}

	public void setColorForAllLetters(Color color)
	{
		this.color = color;
	}

	public void positionFromTopLeft(float percentFromTop, float percentFromLeft)
	{
		position = new Vector2(percentFromLeft, percentFromTop);
	}

	public void positionFromTopRight(float percentFromTop, float percentFromRight)
	{
		position = new Vector2(1 - percentFromRight, percentFromTop);
	}

	public void positionFromBottom(float percentFromBottom, float percentFromLeft)
	{
		position = new Vector2(percentFromLeft, 1 - percentFromBottom);
	}

	public void positionFromBottomRight(float percentFromBottom, float percentFromRight)
	{
		position = new Vector2(1 - percentFromRight, 1 - percentFromBottom);
	}
}
