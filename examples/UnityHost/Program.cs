using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the Unity host's part for one game and no more: makes the game's component, gives its
/// textures blank placeholders, sends Awake and Start once, then Update and OnGUI every frame
/// with the clock moving, and plays the casino's part of the SlotEvents. The player types
/// commands; the host moves the mouse and clicks for them, and prints what the screen would show:
/// the events, the credits, bet and win, and the symbols in the reel window after each spin.
/// </summary>
public static class Program
{
	const float FRAME_SECONDS = 1.0f / 60.0f;
	const float QUIET_SECONDS = 6.0f;
	const float MAX_SETTLE_SECONDS = 120.0f;

	static GameObject s_GameObject;
	static Casino s_Casino = new Casino();
	static Texture2D s_SymbolTexture;
	static SymbolSheet s_Sheet;
	static bool s_bWindowWanted;
	static float s_fWindowWantedTime;
	static bool s_bWindowWantedThisFrame;
	static Dictionary<string, int> s_WindowCells = new Dictionary<string, int>();
	static HashSet<string> s_AnimatedCells = new HashSet<string>();
	static Dictionary<Texture, string> s_TextureNames = new Dictionary<Texture, string>();
	static string s_strScreen = "reels";
	static Texture s_FirstTextureThisFrame;

	public static int Main(string[] args)
	{
		Type gameType = (args.Length == 1) ? typeof(PhantomGame).Assembly.GetType(args[0] + "SlotGame") : null;
		if (gameType == null || !SymbolSheet.s_Sheets.TryGetValue(args[0], out s_Sheet))
		{
			Console.Error.WriteLine("usage: UnityHost MayanClimber|RichesofRa");
			return 1;
		}
		s_GameObject = new GameObject(args[0]);
		Component game = s_GameObject.AddComponent(gameType);
		// The inspector's part: every texture slot gets a blank texture.
		foreach (FieldInfo field in gameType.GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (field.FieldType == typeof(Texture2D))
			{
				Texture2D texture = new Texture2D(1024, 1024);
				field.SetValue(game, texture);
				s_TextureNames[texture] = field.Name;
			}
		}
		s_SymbolTexture = (Texture2D)gameType.GetField(s_Sheet.strTextureField).GetValue(game);
		Graphics.onDrawTexture = SeeDraw;
		SlotEventDispatcher.AddListener(s_Casino);
		s_GameObject.SendMessage("Awake");
		s_GameObject.SendMessage("Start");
		Settle();
		Console.WriteLine("Commands: insert N | press ACTION | click X Y | wait SECONDS | quit");
		Console.WriteLine("ACTION is a SlotActions name, such as PLAY_REPEAT_BET; X and Y are 0 to 1 from the top left.");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Console.WriteLine("> " + line.Trim());
			if (!RunCommand(words))
				break;
		}
		return 0;
	}

	static bool RunCommand(string[] words)
	{
		SlotActions action;
		float x, y, seconds;
		long amount;
		switch (words[0].ToLowerInvariant())
		{
		case "quit":
			return false;
		case "insert":
			if (words.Length != 2 || !long.TryParse(words[1], out amount) || amount <= 0)
				break;
			s_Casino.i64PendingCredits = amount;
			Click(PhantomFiveReelConvertedSlotGame.slotCaseButtonRects[(int)SlotActions.SHOW_INSERT_MONEY].Center());
			Settle();
			return true;
		case "press":
			if (words.Length != 2 || !Enum.TryParse(words[1], true, out action) || (int)action < (int)SlotActions.MAX_BET)
				break;
			Click(PhantomFiveReelConvertedSlotGame.slotCaseButtonRects[(int)action].Center());
			Settle();
			return true;
		case "click":
			if (words.Length != 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
				break;
			Click(new PhantomPoint(x, y));
			Settle();
			return true;
		case "wait":
			if (words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
				break;
			for (float t = 0; t < seconds; t += FRAME_SECONDS)
				Frame();
			return true;
		}
		Console.WriteLine("? not a command: insert N | press ACTION | click X Y | wait SECONDS | quit");
		return true;
	}

	/// <summary>
	/// Moves the mouse to the point for a frame, then releases the left button there.
	/// </summary>
	static void Click(PhantomPoint p)
	{
		Input.mousePosition = new Vector3(p.x * Screen.width, (1.0f - p.y) * Screen.height, 0.0f);
		Frame();
		Input.SetMouseButtonUp(0, true);
		Frame();
		Input.SetMouseButtonUp(0, false);
	}

	/// <summary>
	/// Lets time pass until the game has sent no event for a while since the command.
	/// </summary>
	static void Settle()
	{
		float fStart = Time.time;
		while (Time.time - Math.Max(s_Casino.fLastEventTime, fStart) < QUIET_SECONDS && Time.time - fStart < MAX_SETTLE_SECONDS)
			Frame();
	}

	static void Frame()
	{
		Time.time += FRAME_SECONDS;
		s_GameObject.SendMessage("Update");
		s_WindowCells.Clear();
		s_AnimatedCells.Clear();
		s_FirstTextureThisFrame = null;
		s_GameObject.SendMessage("OnGUI");
		// The first thing drawn is the background: the engine's reel panel, or a bonus screen.
		string strScreen = (s_FirstTextureThisFrame != null && s_TextureNames.ContainsKey(s_FirstTextureThisFrame)) ? s_TextureNames[s_FirstTextureThisFrame] : "reels";
		if (strScreen != s_strScreen)
		{
			s_strScreen = strScreen;
			Console.WriteLine("screen: " + strScreen);
		}
		s_AnimatedCells.ExceptWith(s_WindowCells.Keys);
		// After a spin the host waits up to a second for every cell to be still.
		bool bWhole = s_WindowCells.Count + s_AnimatedCells.Count == s_Sheet.CellCount();
		if ((s_bWindowWantedThisFrame && bWhole) || (s_bWindowWanted && bWhole && (s_AnimatedCells.Count == 0 || Time.time - s_fWindowWantedTime >= 1.0f)))
		{
			s_bWindowWanted = false;
			PrintWindow();
		}
		s_bWindowWantedThisFrame = false;
	}

	/// <summary>
	/// Each reel's x above its column; a row's y beside it, or for the hexagonal window, where the
	/// odd reels sit half a row higher, the row number. An animating cell, such as a winning one,
	/// is a star.
	/// </summary>
	static void PrintWindow()
	{
		bool bHex = s_Sheet.eSlotType == SlotTypes.PHANTOM_HEX;
		string strHeader = bHex ? "  x:   " : "  x:    ";
		for (int reel = 0; reel < 5; reel++)
			strHeader += " " + SlotUtilityFunctions.GetSymbolMidPosition(reel, 1, s_Sheet.eSlotType).x.ToString("0.000", CultureInfo.InvariantCulture);
		Console.WriteLine(strHeader);
		for (int row = 1; row <= SlotUtilityFunctions.GetSlotRowCount(s_Sheet.eSlotType); row++)
		{
			string strRow = bHex ? "  row " + row + ":" : "  y " + SlotUtilityFunctions.GetSymbolMidPosition(0, row, s_Sheet.eSlotType).y.ToString("0.000", CultureInfo.InvariantCulture) + ":";
			for (int reel = 0; reel < 5; reel++)
			{
				int iSymbol;
				string strCell = reel + "," + row;
				strRow += s_WindowCells.TryGetValue(strCell, out iSymbol) ? iSymbol.ToString().PadLeft(6) : s_AnimatedCells.Contains(strCell) ? "     *" : "     .";
			}
			Console.WriteLine(strRow);
		}
	}

	/// <summary>
	/// A still symbol is a tile of the game's symbol sheet; its place on the screen gives its reel
	/// and row. Any other of the game's textures drawn on a cell is an animation there. Draws that
	/// cannot be seen are left out.
	/// </summary>
	static void SeeDraw(Rect screenRect, Texture texture, Rect uvRect, Color color, float fRotation, Vector2 pivot)
	{
		if (color.a <= 0.0f)
			return;
		if (s_FirstTextureThisFrame == null)
			s_FirstTextureThisFrame = texture;
		if (!s_TextureNames.ContainsKey(texture))
			return;
		float fTop = 1.0f - uvRect.y - uvRect.height;
		int iTile = (int)Math.Round(fTop / s_Sheet.fTileHeight) * s_Sheet.iColumns + (int)Math.Round(uvRect.x / s_Sheet.fTileWidth);
		float fMidX = (screenRect.x + screenRect.width / 2) / Screen.width;
		float fMidY = (screenRect.y + screenRect.height / 2) / Screen.height;
		for (int reel = 0; reel < 5; reel++)
		{
			for (int row = s_Sheet.iFirstRows[reel]; row <= s_Sheet.iLastRows[reel]; row++)
			{
				PhantomPoint mid = SlotUtilityFunctions.GetSymbolMidPosition(reel, row, s_Sheet.eSlotType);
				if (Math.Abs(mid.x - fMidX) >= 0.01f || Math.Abs(mid.y - fMidY) >= 0.01f)
					continue;
				if (texture == s_SymbolTexture)
					s_WindowCells[reel + "," + row] = s_Sheet.tileSymbols(iTile);
				else
					s_AnimatedCells.Add(reel + "," + row);
			}
		}
	}

	/// <summary>
	/// What the host knows of a game's art: the texture of its still symbols, how the tiles lie on
	/// it and which symbol each shows, and the cells of its window.
	/// </summary>
	class SymbolSheet
	{
		public static Dictionary<string, SymbolSheet> s_Sheets = new Dictionary<string, SymbolSheet>
		{
			// Mayan Climber: 8 tiles a line and 2 lines, tile n is symbol n.
			{ "MayanClimber", new SymbolSheet { strTextureField = "LandSymbols000Texture", iColumns = 8, fTileWidth = 1.0f / 8, fTileHeight = 1.0f / 2, tileSymbols = tile => tile, eSlotType = SlotTypes.PHANTOM_5X3, iFirstRows = new int[] { 1, 1, 1, 1, 1 }, iLastRows = new int[] { 3, 3, 3, 3, 3 } } },
			// Riches of Ra: 156 by 100 pixel tiles, 6 a line, on a 1024 by 512 sheet. Symbol n is
			// tile 2n, and the wild, 10, is tile 21.
			{ "RichesofRa", new SymbolSheet { strTextureField = "texture_StaticSymbol", iColumns = 6, fTileWidth = 156.0f / 1024, fTileHeight = 100.0f / 512, tileSymbols = tile => (tile == 21) ? 10 : tile / 2, eSlotType = SlotTypes.PHANTOM_HEX, iFirstRows = new int[] { 2, 2, 1, 2, 2 }, iLastRows = new int[] { 4, 5, 5, 5, 4 } } }
		};

		public string strTextureField;
		public int iColumns;
		public float fTileWidth;
		public float fTileHeight;
		public Func<int, int> tileSymbols;
		public SlotTypes eSlotType;
		public int[] iFirstRows;
		public int[] iLastRows;

		public int CellCount()
		{
			int iCount = 0;
			for (int reel = 0; reel < 5; reel++)
				iCount += this.iLastRows[reel] - this.iFirstRows[reel] + 1;
			return iCount;
		}
	}

	/// <summary>
	/// The casino's side: prints each event and answers a request for money with the amount the
	/// player typed.
	/// </summary>
	class Casino : SlotEventListener
	{
		public long i64PendingCredits;
		public float fLastEventTime;

		public void HandleSlotEvent(SlotEvent e)
		{
			this.fLastEventTime = Time.time;
			string strText = e.eventType.ToString();
			if (e is SlotEventChangeCoinsBet)
				strText += " bet per line " + ((SlotEventChangeCoinsBet)e).coinsBet;
			else if (e is SlotEventReadyForNewSpin)
				strText += " credits " + ((SlotEventReadyForNewSpin)e).creditsIn;
			else if (e is SlotEventSpinStarted)
				strText += " lines " + ((SlotEventSpinStarted)e).linesPlayed + " bet per line " + ((SlotEventSpinStarted)e).creditsPerLine;
			else if (e is SlotEventChangePaylinesBet)
				strText += " lines " + ((SlotEventChangePaylinesBet)e).paylinesBet;
			else if (e is SlotEventLinePay)
				strText += " symbol rank " + ((SlotEventLinePay)e).symbolRank + " x" + ((SlotEventLinePay)e).symbolCount;
			else if (e is SlotEventScatterPay)
				strText += " x" + ((SlotEventScatterPay)e).symbolCount + " credits " + ((SlotEventScatterPay)e).credits;
			else if (e is SlotEventPayout)
				strText += " win " + ((SlotEventPayout)e).creditsPaid + " bet " + ((SlotEventPayout)e).creditsBet;
			else if (e is SlotEventBonusEnded)
				strText += " bonus " + ((SlotEventBonusEnded)e).bonusID + " paid " + ((SlotEventBonusEnded)e).creditsPaid;
			else if (e is SlotEventCashOut)
				strText += " credits " + ((SlotEventCashOut)e).credits;
			else if (e is SlotEventChangeDenom)
				strText += " cents " + ((SlotEventChangeDenom)e).denom;
			else if (e is SlotEventChangePaybackOdds)
				strText += " dream world " + ((SlotEventChangePaybackOdds)e).bDreamWorld;
			else if (e is SlotEventBonusSpecial)
				strText += " index " + ((SlotEventBonusSpecial)e).index;
			else if (e is SlotEventShowInsertMoney)
				strText += " credits " + ((SlotEventShowInsertMoney)e).currentCreditsIn;
			Console.WriteLine("event " + strText);
			// The window is shown after each spin, and at the start of a bonus if it is whole then.
			if (e.eventType == SlotEventTypes.SPIN_ENDED)
			{
				s_bWindowWanted = true;
				s_fWindowWantedTime = Time.time;
			}
			if (e.eventType == SlotEventTypes.BONUS_STARTED)
				s_bWindowWantedThisFrame = true;
			if (e.eventType == SlotEventTypes.SHOW_INSERT_MONEY)
			{
				if (this.i64PendingCredits > 0)
				{
					SlotEventDispatcher.Broadcast(new SlotEventInsertMoney((int)this.i64PendingCredits, ((SlotEventShowInsertMoney)e).denom, false));
					this.i64PendingCredits = 0;
				}
				else
				{
					Console.WriteLine("  the game asks for money: type insert N");
				}
			}
		}
	}
}
