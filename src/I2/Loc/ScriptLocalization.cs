/*
 * Static wrappers that all end in LocalizationManager.GetTermTranslation; the shorter overloads
 * pass false for RTL fixing and 0 for the maximum line length.
 */
using UnityEngine;

namespace I2.Loc
{
public static class ScriptLocalization
{
	public static string Get( string Term )
	{
		return Get( Term, false, 0 );
	}
	
	public static string Get( string Term, bool FixForRTL )
	{
		return Get( Term, FixForRTL, 0 );
	}
	
	public static string Get( string Term, bool FixForRTL, int maxLineLengthForRTL  )
	{
		return LocalizationManager.GetTermTranslation(Term, FixForRTL, maxLineLengthForRTL );
	
	}
}
}
