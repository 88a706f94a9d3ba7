/*
 * Wraps a List<T>: PushBack and Add append, PushFront inserts at the front, and the indexer and at
 * read or write by position.
 */
using System.Collections.Generic;

/// <summary>
/// A growable list with the vector-style names the game code uses.
/// </summary>
public class PhantomArrayList<T>
{
	protected List<T> m_Items = new List<T>();
	
	public PhantomArrayList()
	{
	}
	
	public T this[int index]
	{
		get { return this.m_Items[index]; }
		set { this.m_Items[index] = value; }
	}
	
	public T at(int index)
	{
		// An index outside 0 to Size() - 1 throws, as List<T> does.
		return this[index];
	}
	
	public void PushBack(T item)
	{
		this.m_Items.Add(item);
	}
	
	public void Add(T item)
	{
		this.PushBack(item);
	}
	
	public void PushFront(T item)
	{
		// Every existing item shifts up one place.
		this.m_Items.Insert(0, item);
	}
	
	public void RemoveAt(int index)
	{
		this.m_Items.RemoveAt(index);
	}
	
	public void Clear()
	{
		this.m_Items.Clear();
	}
	
	public int Size()
	{
		return this.m_Items.Count;
	}
}
