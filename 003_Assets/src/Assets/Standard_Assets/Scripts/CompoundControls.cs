/*
 * Draws a label and, to its right, a 0-to-max horizontal slider of the same size, then returns the
 * slider's value; like all GUI calls it only works inside OnGUI.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class CompoundControls : MonoBehaviour  {
	
	public static float LabelSlider(Rect screenRect, float sliderValue, float sliderMaxValue, string labelText)
	{
	    GUI.Label(screenRect, labelText);
	    // <- Push the Slider to the end of the Label
	    screenRect.x = screenRect.x + screenRect.width;
	    // Rect is a struct, so the shift changes only this copy: with x 10 and width 100, the
	    // slider starts at 110 and the caller's rect is untouched.
	    sliderValue = GUI.HorizontalSlider(screenRect, sliderValue, 0.0F, sliderMaxValue);
	    return sliderValue;
	}
	
	public virtual void Main()
	{
	}
	
}
