using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part for a test: one game with blank textures, a seeded Random and a clock that
/// moves 1/60 s a frame. The test acts through Unity's messages, the mouse and SlotEvents, and
/// sees every event the game sends.
/// </summary>
public class SlotGameHarness<TGame> : SlotEventListener, IDisposable where TGame : PhantomFiveReelConvertedSlotGame, new()
{
	public readonly TGame game;
	public readonly List<SlotEvent> events = new List<SlotEvent>();
	private readonly GameObject m_GameObject;

	public SlotGameHarness()
	{
		UnityEngine.Random.InitState(7);
		Time.time = 0.0f;
		Input.SetMouseButtonUp(0, false);
		m_GameObject = new GameObject(typeof(TGame).Name);
		game = m_GameObject.AddComponent<TGame>();
		foreach (FieldInfo field in typeof(TGame).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (field.FieldType == typeof(Texture2D))
				field.SetValue(game, new Texture2D(1024, 1024));
		}
		SlotEventDispatcher.AddListener(this);
		m_GameObject.SendMessage("Awake");
	}

	public void HandleSlotEvent(SlotEvent e)
	{
		events.Add(e);
	}

	public void Run(float seconds)
	{
		for (float t = 0.0f; t < seconds; t += 1.0f / 60.0f)
			Frame();
	}

	private void Frame()
	{
		Time.time += 1.0f / 60.0f;
		m_GameObject.SendMessage("Update");
		m_GameObject.SendMessage("OnGUI");
	}

	/// <summary>
	/// Rests the mouse on the point for a frame, then releases the button there.
	/// </summary>
	public void Click(PhantomPoint p)
	{
		Input.mousePosition = new Vector3(p.x * Screen.width, (1.0f - p.y) * Screen.height, 0.0f);
		Frame();
		Input.SetMouseButtonUp(0, true);
		Frame();
		Input.SetMouseButtonUp(0, false);
	}

	public void Press(SlotActions action)
	{
		Click(PhantomFiveReelConvertedSlotGame.slotCaseButtonRects[(int)action].Center());
	}

	public void Insert(int credits)
	{
		SlotEventDispatcher.Broadcast(new SlotEventInsertMoney(credits, 1, false));
	}

	/// <summary>
	/// Presses spin and, while the reels turn, sets the stops they land on.
	/// </summary>
	public void Spin(params int[] stops)
	{
		Press(SlotActions.PLAY_REPEAT_BET);
		for (int reel = 0; reel < stops.Length; reel++)
			game.slotReels[reel].SetReelPosition(stops[reel]);
	}

	public T Last<T>() where T : SlotEvent
	{
		return (T)events.FindLast(e => e is T);
	}

	public int Count(SlotEventTypes type)
	{
		return events.FindAll(e => e.eventType == type).Count;
	}

	public object Field(string name)
	{
		return typeof(TGame).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game);
	}

	public void Dispose()
	{
		SlotEventDispatcher.RemoveListener(this);
		UnityEngine.Object.Destroy(m_GameObject);
	}
}
