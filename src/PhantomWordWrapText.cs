using System;

/// <summary>
/// PhantomWordWrapText is a class to allow automatic line wrapping in text sprites. 
/// It aligns all the text within certain boundaries defined by PhantomRect object. 
/// When a text overflows out of the rectangle given, it moves these same overflowing 
/// letters/words into new lines such that it doesn't overflow the parent rectangle anymore. 
/// </summary>
public class PhantomWordWrapText
{
	// objects used to hold actual word wrapped Text and Rect position information

	// used to hold a list of all the lines in the text after wrapping occurs
	PhantomArrayList<PhantomSprite> m_TextList;

	/// <summary>
	/// Empty-text sprite that owns the block's position, scale and fade. Moves are queued only on
	/// it, and Update re-centers the rectangle on its mid position.
	/// </summary>
	PhantomSprite pRectPosition_Sprite;	// text sprite used to hold the origin of the wrap
	bool bNeedToReRenderText;			// dirty flag to check when this text needs to be updated

	#region text variables
	int  iTextOrientation;           // Orientation of text (left, bottom, etc.)
	int iPixelLineHeight; 			// Height of lines in pixels.
	string m_strText;				// The text of the object.
	PhantomRect m_TextArea_Rect;		// The position rectangle of the area of text.
	PhantomColor m_Color;				// The color of the text.
	PhantomFont pFont;             // Font of text
	
	bool keepObjectsBetweenScenes;
	#endregion
	#region constructor
	/// <summary>
	/// standard constructor for PhantomWordWrapText
	/// </summary>
	/// <param name="font">Font to use when rendering this text sprite</param>
	/// <param name="textRect">The boundaries in which the text will be word wrapped within</param>
	public PhantomWordWrapText( PhantomFont font, PhantomRect textRect )
	{
		m_TextList = new PhantomArrayList<PhantomSprite>();
		m_TextList.Clear();
		
		m_TextArea_Rect = textRect;
		m_strText = string.Empty;
		pFont = font;
		m_Color = new PhantomColor();
		
		this.iPixelLineHeight = this.pFont.GetCharacterHeight();
		bNeedToReRenderText = false;
		
		//when using a word wrap, default to left middle
		this.iTextOrientation = PhantomText.PHANTOM_TEXT_ALIGN_LEFT
						  | PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE;
		
		// initializes the REPOSITION sprite in the middle
		pRectPosition_Sprite = new PhantomSprite( string.Empty, this.pFont );
		// The rectangle's center becomes the anchor, so the text starts where textRect was given.
		pRectPosition_Sprite.SetMidPosition( m_TextArea_Rect.Center() );
	}
	#endregion
	
	/// <summary>
	/// Only w and h last past the next Update, which recomputes x and y from the position sprite.
	/// </summary>
	public void setRect(PhantomRect textRect)
	{
		m_TextArea_Rect = textRect;
		bNeedToReRenderText = true;
	}
	public void Update()
	{
		//The Text area moves if the repositioning thing moves.
		pRectPosition_Sprite.Update();	
		// The rectangle is re-centered on the position sprite every frame, which is how queued
		// moves carry all lines along.
		m_TextArea_Rect.x = pRectPosition_Sprite.GetMidPosition().x - m_TextArea_Rect.w/2;
		m_TextArea_Rect.y = pRectPosition_Sprite.GetMidPosition().y - m_TextArea_Rect.h/2;
		
		PhantomPoint newMid = this.GetBasePoint();
		
		//Updates the position of each line of text.
		for( int i = 0; i < m_TextList.Size(); i++ )
		{
			m_TextList[i].SetMidPosition( newMid );
			// Each line sits one scaled line height below the previous one, in screen units. A
			// 32-pixel line height, 640 pixels per screen height and scale 1 give a step of 0.05.
			newMid.y += (float)iPixelLineHeight/pFont.GetPixelsPerScreenHeight() * this.GetScale();
			m_TextList[i].Update();
		}
	}
	
	public void Draw()
	{
		//draw all the lines
		
		for( int i = 0; i < m_TextList.Size();i++ )
			m_TextList[i].Draw();
	}
	
	public bool ActionsComplete()
	{
		for( int i = 0; i < m_TextList.Size(); i++ )
		{
			if( !m_TextList[i].ActionsComplete() )
				return false;
		}
		// The position sprite is checked too, because moves queued by QueueMove live only on it.
		return pRectPosition_Sprite.ActionsComplete();
	}
	
	public void KeepTextObjectBetweenScenes()
	{
		//updates all the lines, whenever this function is run. Allows flexibility of use.
		for( int i = 0; i < m_TextList.Size(); i++ )
			m_TextList[i].KeepTextObjectBetweenScenes();
		pRectPosition_Sprite.KeepTextObjectBetweenScenes();
		// Remembered so that lines rebuilt by a later SetText are kept as well.
		keepObjectsBetweenScenes = true;
	}
	
	#region text functions
	/// <summary>
	/// sets the text contents in this PhantomWordWrapText to specified string
	/// </summary>
	/// <param name="s">String to set the text contents to</param>
	public void SetText( string strText )
	{
		// Whatever the input, at least one line is produced: empty text gives one empty line, and
		// a trailing newline gives an empty last line.
		int i;								// used to increment through the whole string
		bool bNextLine			= true;		// forces the next character to start a new line
		bool bBeginNewWord 	= true;		// true when new word begins
		int iCurrentLine = 1;		// index of current line
		int iStartingIndex = 0;		// the beginning index of the current substring to add
		float fSpaceScreenWidth;			// screenwidth of a space in between words
		PhantomArrayList<float> fLinesWidthPerScreen = new PhantomArrayList<float>();
		PhantomArrayList<string> AllLinesOfText = new PhantomArrayList<string>();	// array of all the lines of text	
		
		// The stored text is the tab-expanded copy, so a string containing tabs never matches and
		// is always rewrapped.
		if( strText == m_strText && bNeedToReRenderText == false )
			return;		                   // no work to be done, exit this function
		
		// otherwise process the strText substring into many strings
		m_strText = strText;
		// Widths are in screen units: pixel width divided by pixels per screen width, so an
		// 8-pixel space at 800 pixels is 0.01.
		fSpaceScreenWidth = pFont.GetCharacterWidth(' ') / pFont.GetPixelsPerScreenWidth();
		fLinesWidthPerScreen.Add( 0.0f );
		
		// replace all tabs with spaces
		while( m_strText.Contains("\t") )
		{
			// Each pass replaces the first tab with four spaces; the loop ends once none remain.
			m_strText = m_strText.Insert( m_strText.IndexOf("\t"), "    " );
			m_strText = m_strText.Remove( m_strText.IndexOf("\t"), 1 );
		}
		
		// process all words together
		for( i = 0; i < m_strText.Length; i++ )
		{
			// check width of this character, and its position in the current line, see if it is too large
			switch( m_strText[i] )
			{
			case (' '): // new line forced when space encountered, and size too big
				
				// if adding space character to this word puts it past the bounds of width, then
				// make new word a new line
				if( fLinesWidthPerScreen[iCurrentLine-1] + fSpaceScreenWidth >= m_TextArea_Rect.w && fLinesWidthPerScreen[iCurrentLine-1] != 0 )
				{
					// The space at i ends the line and belongs to neither line.
					AllLinesOfText.Add( m_strText.Substring( iStartingIndex, i - iStartingIndex ) );	
					iStartingIndex = i + 1;
					iCurrentLine++;
					fLinesWidthPerScreen.Add( 0.0f );
				}
				// increment text width size for this line without the space
				fLinesWidthPerScreen[iCurrentLine-1]+= fSpaceScreenWidth;
				
				// want to get the first character of the next word after this space
				bBeginNewWord = true;
				break;
			case ('\t'):
				// increment text width size for this line by 4xSpace
				fLinesWidthPerScreen[iCurrentLine-1]+= fSpaceScreenWidth*4;
				
				// want to get the first character of the next word after this space
				bBeginNewWord = true;
				break;
			case ('\n'): // new line forced when new line char encountered
				bNextLine = true;
				// A newline always ends the line; the newline character itself is dropped.
				AllLinesOfText.Add( m_strText.Substring( iStartingIndex, i - iStartingIndex ) );	
				iStartingIndex = i + 1;
				iCurrentLine++;
				fLinesWidthPerScreen.Add( 0.0f );
				
				// want to get the first character of the next word after this space
				bBeginNewWord = true;
				break;
			default:
				// Scans the whole word, from i up to the next space, tab or newline, summing its
				// width.
				int iIndex = i;
				float fWordWidth = 0;
				// process the whole rest of the word
				while( iIndex < m_strText.Length && !( m_strText[iIndex] == ' ' || m_strText[iIndex] == '\t' || m_strText[iIndex] == '\n'))
				{
					// get screen width of this character
					fWordWidth += pFont.GetCharacterWidth(m_strText[iIndex]) / pFont.GetPixelsPerScreenWidth();
					
					iIndex++;
					
					// check if this character carries this current line too far
					if( fLinesWidthPerScreen[iCurrentLine-1] + fWordWidth >= m_TextArea_Rect.w	&& fLinesWidthPerScreen[iCurrentLine-1] != 0  )
					{
						// if so, move the whole word to a new line
						iIndex = i;
						fWordWidth = 0.0f;
						// Overflow cuts the line just before the word. The new line has zero
						// width, so the word is rescanned there, and the "not zero" test lets a
						// word wider than the rectangle stay whole on its own line.
						AllLinesOfText.Add(m_strText.Substring(iStartingIndex, iIndex - iStartingIndex));
						iStartingIndex = iIndex;
						
						// add new line
						iCurrentLine++;
						fLinesWidthPerScreen.Add(0.0f);
						break;
					}						
				}
				if( bBeginNewWord )
				{
					// if some letter was moved to a new line, add the rest of the whole word to the NEW line
					if( fLinesWidthPerScreen[iCurrentLine-1] + fWordWidth >= m_TextArea_Rect.w && fLinesWidthPerScreen[iCurrentLine-1] != 0  )
					{
						AllLinesOfText.Add( m_strText.Substring( iStartingIndex, iIndex - iStartingIndex ) );	
						//moves i up to the index pointing to the last char of the word.
						iStartingIndex = iIndex;
						iCurrentLine++;
						fLinesWidthPerScreen.Add( 0.0f );
					}
					bBeginNewWord = false;
				}
				// set new position to be at last char of new Word
				i = iIndex - 1;
				// increment text width size for this line by width of full word character count
				fLinesWidthPerScreen[iCurrentLine-1] += fWordWidth;

				break;
			}
		}
		
		// add last line
		AllLinesOfText.Add( m_strText.Substring( iStartingIndex, m_strText.Length - iStartingIndex ) );
		
		// The base point is taken before m_TextList is cleared, so middle and bottom alignment
		// here count the previous lines; Update repositions with the new count.
		PhantomPoint BasePointScreen = this.GetBasePoint();
		
		//new list to hold new sprites.
		m_TextList.Clear();
		
		// fix each string inside this list of Text strings with position sprites AFTER we count how many lines we have
		for( i = 0; i < AllLinesOfText.Size(); i++ )
		{
			// leading space and indentations are okay, but trailing space gets removed
			if( AllLinesOfText[i].Length < 4 ||
			   !AllLinesOfText[i][0].Equals(' ') ||
			   !AllLinesOfText[i][1].Equals(' ') ||
			   !AllLinesOfText[i][2].Equals(' ') ||
			   !AllLinesOfText[i][3].Equals(' '))
			{
				// Lines starting with four spaces, as a tab expansion leaves them, keep all
				// whitespace, trailing included; others are trimmed on both ends, so "  x "
				// becomes "x".
				AllLinesOfText[i] = AllLinesOfText[i].Trim();
			}
			
			m_TextList.Add( new PhantomSprite( AllLinesOfText[i], pFont ) );
			
			// set this current line of text according to Orientation specified
			m_TextList[i].SetMidPosition(BasePointScreen);
			
			// copy from this text object
			m_TextList[i].SetTextColor( m_Color );
			m_TextList[i].SetTextOrientation( iTextOrientation );
			
			// increment base point for next line
			BasePointScreen.y += (float)iPixelLineHeight/pFont.GetPixelsPerScreenHeight() * this.GetScale();	
			
			// New lines copy fade and scale from the position sprite, which holds the block's
			// current values.
			m_TextList[i].SetFadeLevel( GetFadeLevel() );
			m_TextList[i].SetScale( GetScale() );
			
			if( keepObjectsBetweenScenes )
				m_TextList[i].KeepTextObjectBetweenScenes();
		}
		
		// turn off flag for dirty text
		bNeedToReRenderText = false;
	}
	
	/// <summary>
	/// sets the text orientation of all the lines to the one specified
	/// </summary>
	/// <param name="val">the new orientation to set the text orientations to</param>
	public void SetTextOrientation(int val)
	{
		// if no changes to our orientation, just return
		if( val == iTextOrientation )
			return;
		else
		{
			// Lines take the new orientation at once, but the base point moves only on the next
			// Update.
			this.iTextOrientation = val;
			for( int i = 0; i < m_TextList.Size(); i++ )
				m_TextList[i].SetTextOrientation(iTextOrientation);
		}
	}
	
	/// <summary>
	/// sets the text color of all the lines to the specified new one
	/// </summary>
	/// <param name="color">new color of the lines of text</param>
	public void SetColor( PhantomColor color )
	{
		// if the color is unchanged, there is nothing to do
		if( color.Equals( m_Color ) )
			return;
		else
		{
			m_Color = color;
			for( int i = 0; i < m_TextList.Size();i++)
				m_TextList[i].SetTextColor( m_Color );
		}
	}
	
	public void ClearActionsQueue()
	{
		this.pRectPosition_Sprite.ClearActionsQueue();
		for( int i = 0; i < m_TextList.Size(); i++ )
			m_TextList[i].ClearActionsQueue();
	}
	
	/// <summary>
	/// queues a fade to all the lines in this text object at a given time, given a start 
	/// fade and an end fade
	/// </summary>
	/// <param name="fWhen">the time to start this fade</param>
	/// <param name="fStartFade">the initial fade level of the lines</param>
	/// <param name="fEndFade">the final fade level of the lines</param>
	/// <param name="fDuration">the duration of the fade</param>
	public void QueueFade( float fWhen, float fStartFade, float fEndFade, float fDuration )
	{
		pRectPosition_Sprite.QueueFade( fWhen, fStartFade, fEndFade, fDuration);
		for( int i = 0; i < m_TextList.Size(); i++ )
			m_TextList[i].QueueFade( fWhen, fStartFade, fEndFade, fDuration );
	}
	
	/// <summary>
	/// queues a fade to all the lines in this text object at a given time, where the 
	/// start fade is the current fade as of the time this function is run
	/// </summary>
	/// <param name="fWhen">the time to start this fade</param>
	/// <param name="fEndFade">the final fade level of the lines</param>
	/// <param name="fDuration">the duration of the fade</param>
	public void QueueFade( float fWhen, float fEndFade, float fDuration )
	{
		pRectPosition_Sprite.QueueFade( fWhen, fEndFade, fDuration);
		for( int i = 0; i < m_TextList.Size(); i++ )
			m_TextList[i].QueueFade( fWhen, fEndFade, fDuration );
	}
	
	/// <summary>
	/// queues a move to all the lines in this text object at some point in time, given the 
	/// start and the end of the move, the duration of it, and the time this is to occur at
	/// </summary>
	/// <param name="fWhen">the time to start this move</param>
	/// <param name="start">the initial position to move these lines from</param>
	/// <param name="end">the final position to move these lines to</param>
	/// <param name="fDuration">the time it takes to move these lines from start to end</param>
	public void QueueMove( float fWhen, PhantomPoint start, PhantomPoint end, float fDuration )
	{
		// reposition the sprite so that the text can move along with the Rect
		pRectPosition_Sprite.QueueMove( fWhen, start, end, fDuration);
	}
	
	/// <summary>
	/// queues a move to all the lines in this text object at some point in time, given the 
	/// start and the end of the move, and the speed of movement.
	/// </summary>
	/// <param name="fWhen">the time to start this move</param>
	/// <param name="start">the initial position to move these lines from</param>
	/// <param name="end">the final position to move these lines to</param>
	/// <param name="speed">the speed at which these lines should move from start to end positions</param>
	/// <returns></returns>
	public float QueueMoveAtSpeed( float fWhen, PhantomPoint start, PhantomPoint end, float speed )
	{
		// reposition the sprite so that the text can move along with the Rect
		return pRectPosition_Sprite.QueueMoveAtSpeed( fWhen, start, end, speed );
	}
	
	/// <summary>
	/// queues a scale to all the lines in this text sprite, given the start and end sizes
	/// of this text and the time it takes for it
	/// </summary>
	/// <param name="startTime">the time to start the scaling</param>
	/// <param name="startScale">the size of the lines at the beginning of the scaling</param>
	/// <param name="endScale">the size of the lines at the end of the scaling</param>
	/// <param name="duration">the duration of the scaling</param>
	public void QueueScale( float startTime, float startScale, float endScale , float duration )
	{
			// The position sprite is scaled too, since GetScale reads it for line spacing and text
			// height.
			pRectPosition_Sprite.QueueScale( startTime, startScale, endScale , duration );
			for( int i = 0; i < m_TextList.Size(); i++ )
			{
				m_TextList[i].QueueScale( startTime, startScale, endScale, duration );
			}
		
	}
	
	/// <summary>
	/// queues all the lines in this text sprite to become visible or invisible at the given time
	/// </summary>
	/// <param name="startTime">the time to queue the change in visibility</param>
	/// <param name="bVisible">whether or not these lines should become visible or invisible
	/// </param>
	public void QueueVisible( float startTime, bool bVisible )
	{
		pRectPosition_Sprite.QueueVisible( startTime, bVisible );
		for( int i = 0; i < m_TextList.Size(); i++ )
			m_TextList[i].QueueVisible( startTime, bVisible );
	}
	
	/// <summary>
	/// sets the middle of the text according to the given point. Base point 
	/// can then be calculated according to the text orientation
	/// </summary>
	/// <param name="p">the point to set the middle of the text to</param>
	public void SetMidPosition( PhantomPoint p )
	{
		SetMidPosition( p.x, p.y );
	}
	
	/// <summary>
	/// sets the middle of the text according to the given point. Base point 
	/// can then be calculated according to the text orientation
	/// </summary>
	/// <param name="x">the x coordinate to set the middle of the text to</param>
	/// <param name="y">the y coordinate to set the middle of the text to</param>
	public void SetMidPosition( float x, float y )
	{
		pRectPosition_Sprite.SetMidPosition(x, y);
	}
	
	/// <summary>
	/// sets all the lines in this text sprite and its position sprite to the
	/// specified fade level
	/// </summary>
	/// <param name="fFade">the fade level (between 0 and 1) to set all the points in this sprite to</param>
	public void SetFadeLevel( float fFade )
	{
		pRectPosition_Sprite.SetFadeLevel( fFade );
		for( int i = 0; i < m_TextList.Size(); i++ )
			m_TextList[i].SetFadeLevel( fFade );
	}
	
	/// <summary>
	/// sets the visibility of all the text objects
	/// </summary>
	/// <param name="visible">true to set visible, false to set invisible</param>
	public void SetVisible( bool visible )
	{
		for( int i = 0; i < m_TextList.Size(); i++ )
			m_TextList[i].SetVisible( visible );
	}
	
	/// <summary>
	/// sets the line height of all the lines in this text sprite to the specified pixel height
	/// </summary>
	/// <param name="pixels">line height to set lines to in pixels</param>
	public void SetLineHeight( int pixels )
	{
		// Line height does not affect wrapping; the new spacing shows at the next Update or
		// SetText.
		this.iPixelLineHeight = pixels;
	}
	/// <summary>
	/// sets the scale of all the lines in this text object to the specified value
	/// </summary>
	/// <param name="scale">the value (between 0 and 1) that this text shall be set to</param>
	public void SetScale( float scale )
	{
		pRectPosition_Sprite.SetScale( scale );
		for( int i = 0; i < m_TextList.Size(); i++ )
		{
			m_TextList[i].SetScale( scale );
		}
	}
	
	/// <summary>
	/// gets the scale of the lines in this text object, a value between 0 and 1
	/// </summary>
	/// <returns>the scale of the lines in this text object, a value between 0 and 1</returns>
	public float GetScale()
	{
		return this.pRectPosition_Sprite.GetScale();
	}
	
	/// <summary>
	/// gets the fade level of the lines in this text object
	/// </summary>
	/// <returns>the fade level of the lines in this text object</returns>
	public float GetFadeLevel()
	{
		return pRectPosition_Sprite.GetFadeLevel();
	}
	
	/// <summary>
	/// gets the position of the middle origin of the lines of this text object
	/// </summary>
	/// <returns>the position of the middle origin of the lines of this text object</returns>
	public PhantomPoint GetMidPosition()
	{
		return pRectPosition_Sprite.GetMidPosition();
	}
	#endregion
	#region functions belonging only to PhantomWordWrapText

	/// <summary>
	/// Flags are tested in order and later ones win: RIGHT overrides CENTER, BOTTOM overrides TOP
	/// and MIDDLE. With no horizontal flag x stays at the rectangle's left edge. Lines are stacked
	/// toward larger y from this point, so it is the first line's position.
	/// </summary>
	private PhantomPoint GetBasePoint()
	{
		PhantomPoint BasePoint = new PhantomPoint( m_TextArea_Rect.x , m_TextArea_Rect.y );
		
		// align to the left, x will never change
		if( (iTextOrientation & PhantomText.PHANTOM_TEXT_ALIGN_LEFT) != 0 )
		{
			BasePoint.Init( m_TextArea_Rect.x , m_TextArea_Rect.y );
		}
		
		// align to the center, x is halved
		if( ( iTextOrientation & PhantomText.PHANTOM_TEXT_ALIGN_CENTER ) != 0 )
		{	
			BasePoint.x = m_TextArea_Rect.Center().x;
		}
		// align to the right, x will be maximized
		if( ( iTextOrientation & PhantomText.PHANTOM_TEXT_ALIGN_RIGHT) != 0 )
		{	
			BasePoint.x = m_TextArea_Rect.x + m_TextArea_Rect.w;		
		}
		// align to top
		if( ( iTextOrientation & PhantomText.PHANTOM_TEXT_ALIGN_TOP) != 0 )
		{
			BasePoint.y = m_TextArea_Rect.y;		
		}
		
		// align to the middle, must divide text height /2 to get it vertically centered
		if( ( iTextOrientation & PhantomText.PHANTOM_TEXT_ALIGN_MIDDLE ) != 0 )
		{
			BasePoint.y = m_TextArea_Rect.Center().y - GetTextHeight()/2;
		}
		// align to the bottom
		if( ( iTextOrientation & PhantomText.PHANTOM_TEXT_ALIGN_BOTTOM) != 0 )
		{	
			BasePoint.y = m_TextArea_Rect.y + m_TextArea_Rect.h -  GetTextHeight();
		}
		return BasePoint;
	}
	
	/// <summary>
	/// Sum of scaled line heights in screen units, zero when there are no lines. Three 32-pixel
	/// lines at scale 1 and 640 pixels per screen height give 0.15.
	/// </summary>
	private float GetTextHeight()
	{
		float height = 0;
		for( int i = 0; i < m_TextList.Size(); i++ )
		{
		 	//scaled height
			height += ((float)iPixelLineHeight)*GetScale();
		}
		
		return height/pFont.GetPixelsPerScreenHeight();
	}
	
	/// <summary>
	/// Line k starts fading at fWhen + k * fNextLineDelay, counted from the bottom line when
	/// bStartFromBottom; a delay of 0.2 gives offsets 0, 0.2 and 0.4 for three lines. The position
	/// sprite is not faded, so GetFadeLevel does not follow.
	/// </summary>
	public void QueueLineByLineFade( 	float fWhen, 
										float fStartFade, 
										float fEndFade, 
										float fLineDuration ,
										float fNextLineDelay,
										bool bStartFromBottom)
	{
		float fWhenNext = fWhen;
		
		if( bStartFromBottom )
		{
			for( int i = m_TextList.Size() - 1; i >= 0 ; i-- )
			{
				m_TextList[i].QueueFade( fWhenNext, fStartFade, fEndFade, fLineDuration );
				fWhenNext += fNextLineDelay;
			}
		}
		else
		{
			for( int i = 0; i < m_TextList.Size(); i++ )
			{
				m_TextList[i].QueueFade(fWhenNext, fStartFade, fEndFade, fLineDuration );
				fWhenNext += fNextLineDelay;
			}
		}
	}
	#endregion
}
