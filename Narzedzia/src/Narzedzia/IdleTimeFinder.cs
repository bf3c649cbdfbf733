/*
 * Computes the milliseconds since the last keyboard or mouse input by subtracting the tick count
 * Windows recorded for that input from Environment.TickCount.
 */
using System;
using System.Runtime.InteropServices;

namespace Narzedzia
{
	public class IdleTimeFinder
	{
		[DllImport("User32.dll")]
		private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

		[DllImport("Kernel32.dll")]
		private static extern uint GetLastError();

		public static uint GetIdleTime()
		{
			var uitemp = new LASTINPUTINFO();
			uitemp.cbSize = (uint)Marshal.SizeOf(uitemp);
			GetLastInputInfo(ref uitemp);
			return ((uint)Environment.TickCount - uitemp.dwTime);
		}
	}
}
