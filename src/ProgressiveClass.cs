/*
 * Keeps an integer that grows by a random step after each random wait, can be capped by a ceiling,
 * and may fall back to a reset value once it reaches a threshold. The constructor stores the
 * limits, picks the first wait, then records the start time. Update must be polled, and it returns
 * true only on a call that applied a step.
 */
using System;

public class ProgressiveClass
{
	//--------------
	// Member Data
	//--------------
	protected float m_dwUpdateTime;
	protected float m_dwMinUpdateTime;
	protected float m_dwMaxUpdateTime;
	protected float m_dwCurrentUpdateTime;
	protected int   m_i64ResetThreshold;
	protected int   m_i64MinIncrement;
	protected int   m_i64MaxIncrement;
	protected int   m_i64CurrentValue;
	protected int   m_i64ResetValue;
	protected int   m_i64Ceiling;
	protected double  m_dResetChance;
	protected bool  m_bUseCeiling;
	
	//---------------
	// Constructors
	//---------------
	public ProgressiveClass(int i64CurrentValue, int i64MinIncrement, int i64MaxIncrement, int i64ResetThreshold, int i64ResetValue, int i64Ceiling, bool bUseCeiling,
									   float dwMinUpdateTime, float dwMaxUpdateTime, double dResetChance)
	{
		m_i64CurrentValue   =	i64CurrentValue;
		m_i64MinIncrement   =	i64MinIncrement;
		m_i64MaxIncrement   =	i64MaxIncrement;
		m_i64ResetThreshold =	i64ResetThreshold;
		m_i64ResetValue	    =	i64ResetValue;
		m_dwMinUpdateTime    =	dwMinUpdateTime;
		m_dwMaxUpdateTime    =	dwMaxUpdateTime;
		m_dResetChance		=	dResetChance;
		m_bUseCeiling		=	bUseCeiling;
		m_i64Ceiling		=	i64Ceiling;
		
		// Picks the first wait before the timestamp is taken, so the first step can come no
		// earlier than that wait.
		CalculateCurrentUpdateTime();
		
		m_dwUpdateTime		=	PhantomUtil.PhantomGetTimeMS();
	}
	
	//--------------
	// Destructor
	//--------------
	~ProgressiveClass()
	{
	}
	
	//-------------------
	// Member Functions
	//-------------------
	public int GetCurrentValue()
	{
		return m_i64CurrentValue;
	}
	
	public void SetCurrentValue(int i64NewValue)
	{
		m_i64CurrentValue = i64NewValue;
	}
	
	public void DecreaseCurrentValue(int i64DecreaseBy)
	{
		m_i64CurrentValue -= i64DecreaseBy;
	}
	
	public void ResetCurrentValue()
	{
		m_i64CurrentValue = m_i64ResetValue;
	}
	
	public bool Update()
	{
		if (PhantomUtil.PhantomGetTimeMS() - m_dwUpdateTime >= m_dwCurrentUpdateTime)
		{
			if (m_i64MaxIncrement > m_i64MinIncrement)
			{
				// Unity's integer Random.Range excludes its upper bound, so the +1 makes the
				// maximum reachable: min 1 and max 3 give 1, 2 or 3.
				m_i64CurrentValue += UnityEngine.Random.Range(m_i64MinIncrement, m_i64MaxIncrement + 1);
			}
			else
				m_i64CurrentValue += m_i64MinIncrement;
			
			if (m_bUseCeiling && m_i64CurrentValue > m_i64Ceiling)
			{
				m_i64CurrentValue = m_i64Ceiling;
			}
			
			// The ceiling is applied first, so a ceiling below the threshold means a reset can
			// never happen.
			if (m_i64CurrentValue >= m_i64ResetThreshold)
			{
				if (UnityEngine.Random.Range(0.0f, 1.0f) < m_dResetChance)
					m_i64CurrentValue = m_i64ResetValue;
			}
			
			CalculateCurrentUpdateTime();
			
			// The wait restarts from the current time, not from when the step was due, so a late
			// poll does not catch up on missed steps.
			m_dwUpdateTime = PhantomUtil.PhantomGetTimeMS();
			
			return true;
		}
		
		return false;
	}
	
	#region Helpers
	public void CalculateCurrentUpdateTime()
	{
		if (m_dwMaxUpdateTime > m_dwMinUpdateTime)
		{
			// When the maximum is not above the minimum, the minimum is used as a fixed wait.
			m_dwCurrentUpdateTime = UnityEngine.Random.Range(m_dwMinUpdateTime, m_dwMaxUpdateTime);
		}
		else
			m_dwCurrentUpdateTime = m_dwMinUpdateTime;
	}
	#endregion
}
