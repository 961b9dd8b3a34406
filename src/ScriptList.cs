using System.Collections.Generic;

/// <summary>
/// A registry of live scripts of one kind.
/// </summary>
public class ScriptList<T>
{
	public List<T> Scripts = new List<T>();

	public void Add(T script)
	{
		if (!Scripts.Contains(script))
			Scripts.Add(script);
	}

	public void Remove(T script)
	{
		Scripts.Remove(script);
	}
}
