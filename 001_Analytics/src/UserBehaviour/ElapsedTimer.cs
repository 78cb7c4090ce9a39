/*
 * Measures milliseconds since construction or the last StartNew, which swaps in a fresh running
 * Stopwatch; Dispose stops the current one.
 */
using System;
using System.Diagnostics;

namespace Analytics.UserBehaviour
{
	public class ElapsedTimer : IElapsedTimer, IDisposable
	{
		private Stopwatch _sw;

		public ElapsedTimer()
		{
			_sw = Stopwatch.StartNew();
		}

		public void StartNew()
		{
			_sw = Stopwatch.StartNew();
		}

		public long GetElapsedMillis()
		{
			return _sw.ElapsedMilliseconds;
		}

		public void Dispose()
		{
			_sw.Stop();
		}
	}
}
