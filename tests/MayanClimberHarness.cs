using System;

/// <summary>
/// A Mayan Climber game for a test, with its bank meters in reach.
/// </summary>
public sealed class MayanClimberHarness : SlotGameHarness<MayanClimberSlotGame>
{
	/// <summary>
	/// Fills a bank meter of the normal odds to the given level at once.
	/// </summary>
	public void SetBankMeter(int bank, float fill)
	{
		Array meters = (Array)Field("m_BankMeters");
		object meter = meters.GetValue(0, bank);
		meter.GetType().GetField("fFillValue").SetValue(meter, fill);
		((PhantomFiveReelConvertedSlotGame.MoveableItem)meter.GetType().GetField("fillControl").GetValue(meter)).SnapToLocation(fill, 0.0f);
		meters.SetValue(meter, 0, bank);
	}

	public float GetBankMeter(int bank)
	{
		object meter = ((Array)Field("m_BankMeters")).GetValue(0, bank);
		return (float)meter.GetType().GetField("fFillValue").GetValue(meter);
	}
}
