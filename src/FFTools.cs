/*
 * Static helpers: device checks read from SystemInfo, and an extension that returns components
 * ordered by their GameObject names.
 */
using UnityEngine;
using System;
using System.Linq;

public static class FFTools
{
	#region Public Methods

	public static	bool	isIpad()
	{
		return SystemInfo.deviceModel.Contains("iPad");
	}

	public static	bool	IsLowEndDevice()
	{
		return SystemInfo.systemMemorySize < 1024;
	}

	public static	T[]	SortComponentsByGameObjectName<T>(this T[] components) where T : Component
	{
		// Ordinal order compares character codes, so Item 10 sorts before Item 2 and capitals sort
		// before lower case.
		return components.OrderBy(component => component.gameObject.name, StringComparer.Ordinal).ToArray();
	}

	#endregion
}
