/*
 * Two PropertyAttribute types, each storing one name string passed to its constructor.
 */
using UnityEngine;


//类似Dropdown的EnmuAttirbute
public class EnumAttirbute : PropertyAttribute
{
	public string name;

	public EnumAttirbute(string name)
	{
		this.name = name;
	}
}

public class DependAttirbute : PropertyAttribute
{
	public string name;

	public DependAttirbute(string name)
	{
		this.name = name;
	}
}
