using UnityEngine;
using Xunit;

public class TextTests
{
	private static PhantomFont MakeFont()
	{
		return new PhantomFont(new Texture2D(128, 32), 12, 18, 10, 128, 32);
	}

	[Fact]
	public void EditableTextTypingWithBackspaceReturnsTextOnEnter()
	{
		Time.time = 0f;
		PhantomEditableText text = new PhantomEditableText(MakeFont());
		text.SetFocus(true);
		Input.inputString = "ab\b\n";

		Assert.Equal("a", text.HandleInput());
		Input.inputString = string.Empty;
	}

	[Fact]
	public void EditableTextKeepsMaxLengthIgnoresBackspaceOnEmptyAndNeedsFocus()
	{
		Time.time = 0f;
		PhantomEditableText text = new PhantomEditableText(MakeFont(), 3);
		text.SetFocus(true);

		Input.inputString = "\b\bwxyz\n";
		Assert.Equal("wxy", text.HandleInput());

		text.SetFocus(false);
		Input.inputString = "q\n";
		Assert.Equal(string.Empty, text.HandleInput());
		Assert.Equal("wxy", text.GetCurrentText());
		Input.inputString = string.Empty;
	}

	// Each line fades a second after the one before, so the last fade, and with it the end of all
	// actions, shows how many lines the text was wrapped into.
	private static int CountLines(PhantomWordWrapText wrap)
	{
		wrap.QueueLineByLineFade(0f, 1f, 0.5f, 100f, 1000f, false);
		for (int iLines = 1; iLines < 10; iLines++)
		{
			Time.time = (iLines - 1) + 0.2f;
			wrap.Update();
			if (wrap.ActionsComplete())
			{
				return iLines;
			}
		}
		return -1;
	}

	[Fact]
	public void WordWrapTextBreaksLongTextIntoLinesThatFit()
	{
		Time.time = 0f;
		PhantomUtil.timeOffset = 0f;
		DrawUtils.eAspectRatio = AspectRatios.AR_4X3;
		// Every character is a 10 pixel cell, 1/80 of the 800 pixel screen; the rect is 84 pixels
		// wide, so "aaa bbb" (70) fits and "aaa bbb ccc" (110) does not.
		PhantomWordWrapText wrap = new PhantomWordWrapText(new PhantomFont(new Texture2D(100, 20), 10, 20, 10, 100, 20), new PhantomRect(0.1f, 0.1f, 0.105f, 0.5f));
		wrap.SetText("aaa bbb ccc ddd eee");

		Assert.Equal(3, CountLines(wrap));

		// A rect 190 pixels wide holds the same text on two lines.
		wrap.setRect(new PhantomRect(0.1f, 0.1f, 0.2375f, 0.5f));
		wrap.SetText("aaa bbb ccc ddd eee");
		Assert.Equal(2, CountLines(wrap));
	}

	[Fact]
	public void WordWrapTextKeepsWordWiderThanRectWhole()
	{
		Time.time = 0f;
		PhantomUtil.timeOffset = 0f;
		DrawUtils.eAspectRatio = AspectRatios.AR_4X3;
		// The middle word is 120 pixels in an 84 pixel rect: it takes a line of its own, unbroken.
		PhantomWordWrapText wrap = new PhantomWordWrapText(new PhantomFont(new Texture2D(100, 20), 10, 20, 10, 100, 20), new PhantomRect(0.1f, 0.1f, 0.105f, 0.5f));
		wrap.SetText("ab abcdefghijkl cd");

		Assert.Equal(3, CountLines(wrap));
	}
}
