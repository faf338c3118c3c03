/*
 * Environment choice as LIVE, valued 0, or TEST, valued 1.
 */
using System;

namespace VelveTro.MRA.Models.Enums
{
	public enum Environment
	{
		LIVE,
		TEST
	}
}
