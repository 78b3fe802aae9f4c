/*
 * Provides small helpers for image bytes. ByteArray collects written bytes in memory and returns
 * them as one array, BitString pairs a len with a val, and BitmapData copies a texture's pixels
 * once and reads them with coordinates clamped to the image.
 */
using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class ByteArray  {
	private System.IO.MemoryStream stream;
	
	private System.IO.BinaryWriter writer;
	
	public ByteArray()
	{
		stream = new System.IO.MemoryStream();
		writer = new System.IO.BinaryWriter(stream);
	}
	
	public virtual void writeByte(byte value)
	{
		writer.Write(value);
	}
	
	public virtual byte[] GetAllBytes()
	{
		byte[] theBytes = new byte[stream.Length];
		// Rewinds first so the read returns every byte written; afterwards Position sits at the
		// end, so later writeByte calls append.
		stream.Position = 0;
		stream.Read(theBytes, 0, theBytes.Length);
		return theBytes;
	}
	
}

[Serializable]
public class BitString  {
	public int len;
	
	public int val;
}

[Serializable]
public class BitmapData  {
	public int height;
	
	public int width;
	
	private Color[]  pixels;
	
	public BitmapData(Texture2D texture)
	{
		height = texture.height;
		width = texture.width;
		pixels = texture.GetPixels();
	}
	
	public virtual Color getPixelColor(int x, int y)
	{
		if ( x >= width ) 
			x = width - 1;
		if ( y >= height ) 
			y = height - 1;
		if ( x < 0 ) 
			x = 0;
		if ( y < 0 ) 
			y = 0;
		// Out-of-range coordinates snap to the nearest edge: with width 4, (5, -1) reads
		// pixels[0*4+3]. Unity's GetPixels rows start at the bottom, so y 0 is the bottom row.
		return pixels[y * width + x];
	}
	
}
