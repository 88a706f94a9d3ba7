/*
 * Holds a four-channel float colour and a text field that can be edited from the keyboard.
 * PhantomEditableText keeps the real value in currentTextString and passes it to the base
 * PhantomText, appending the cursor character while it is visible. Typing and blinking happen only
 * when HandleInput and UpdateCursor are called, so the caller has to poll them.
 */
using UnityEngine;

public struct PhantomColor
{
	public PhantomColor(float newR, float newG, float newB, float newA)
	{
		this.r = newR; this.g = newG; this.b = newB; this.a = newA;
	}
	
	public void Init(float newR, float newG, float newB, float newA)
	{
		this.r = newR; this.g = newG; this.b = newB; this.a = newA;
	}
	
	public float r;
	public float g;
	public float b;
	public float a;
};


public class PhantomEditableText: PhantomText
{
	protected string currentTextString = string.Empty; 
	protected char cursorCharacter = '_';
	/// <summary>
	/// A value of -1, or any negative value, means there is no length limit in HandleInput.
	/// </summary>
	protected int maxLength = -1;
	
	protected bool bHasFocus;
	protected float fCursorChangeTime;
	protected bool bShowCursor;
	
	public PhantomEditableText(PhantomFont font, int maxChars) : base(font)
	{
		maxLength = maxChars;
	}
	
	public PhantomEditableText(PhantomFont font) : base(font)
	{
		maxLength = -1;
	}
	
	public void SetCursorCharacter(char cursor)
	{
		cursorCharacter = cursor;
	}
	
	public void SetFocus(bool hasFocus)
	{
		bHasFocus = hasFocus;
		
		if(!bHasFocus)
		{
			base.SetText(currentTextString);
			bShowCursor = false;
		}
		else
		{
			base.SetText(currentTextString + cursorCharacter);
			bShowCursor = true;
			fCursorChangeTime = PhantomUtil.PhantomGetTimeMS();
		}
	}
	
	/// <summary>
	/// Sets the stored value and hides the cursor, so the next blink toggle comes one second after
	/// this call.
	/// </summary>
	public override void SetText(string text)
	{
		this.currentTextString = text;
		base.SetText(text);
		
		fCursorChangeTime = PhantomUtil.PhantomGetTimeMS();
		bShowCursor = false;
	}
	
	public void UpdateCursor()
	{
		if(bHasFocus)
		{
			// The cursor toggles once more than 1000 ms have passed since the last change. For
			// example, a change at 5000 means the next toggle happens after 6000.
			if(PhantomUtil.PhantomGetTimeMS() > fCursorChangeTime + 1000)
			{
				fCursorChangeTime = PhantomUtil.PhantomGetTimeMS();
					
				bShowCursor = !bShowCursor;
				if(bShowCursor)
				{
					base.SetText(currentTextString + cursorCharacter);
				}
				else
				{
					base.SetText(currentTextString);	
				}
			}
		}
		else
		{
			base.SetText(currentTextString);
		}
	}
	
	public string GetCurrentText()
	{
		return currentTextString;
	}
	
	/// <summary>
	/// Returns the text when Enter or Return arrives, and an empty string otherwise. Characters
	/// after Enter in the same input string are dropped, and backspace on empty text does nothing.
	/// </summary>
	public string HandleInput()
	{
		if(bHasFocus)
		{
			foreach (char c in Input.inputString)
			{
        		if (c == "\b"[0])
        		{
					if (currentTextString.Length != 0)
            			currentTextString = currentTextString.Substring(0, currentTextString.Length - 1);
        		}
        		else
        		{
            		if ((c == "\n"[0]) || (c == "\r"[0])) // enter/return
            		{
                		SetText(currentTextString);
						return currentTextString;
       				}

       		 		if (maxLength < 0 || currentTextString.Length < maxLength)
            			currentTextString += c;
        		}
				// Each accepted key goes through SetText, which hides the cursor and restarts its
				// blink timer.
				SetText(currentTextString);
			}
		}
		return string.Empty;
	}
}
