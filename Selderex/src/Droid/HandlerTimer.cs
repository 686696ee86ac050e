/*
 * Repeating timer on an Android Handler: Start posts a routine that calls Work every
 * IntervalMillisec while enabled, and Stop ends the repetition.
 */
using Android.OS;
using System;

namespace Selderex.Droid
{
	public class HandlerTimer : Handler
	{
		public long IntervalMillisec;
		public Action Work;
		public Action SecondWork;

		int count;
		bool Enabled;
		Action RoutineAction;

		public void Start()
		{
			if (RoutineAction == null)
			{
				InitRoutine();
			}
			count = 0;
			Enabled = true;
			// Clears any earlier pending routine, so a second Start does not run two chains.
			RemoveCallbacksAndMessages(null);
			PostDelayed(RoutineAction, IntervalMillisec);
		}
		public void Stop()
		{
			Enabled = false;

			// SecondWork runs only when Stop comes before Work has run once since Start.
			if (!Enabled && count < 1 && SecondWork != null)
			{
				SecondWork();
			}
		}
		void InitRoutine()
		{
			RoutineAction = new Action(() =>
			{
				if (Enabled)
				{
					Work();
					count++;
					PostDelayed(RoutineAction, IntervalMillisec);
				}
			});
		}

	}
}
