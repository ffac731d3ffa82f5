/*
 * Counts nested entries so an operation can be skipped while any entry is open. RunInsideLatch
 * raises the count for the duration of a handler and lowers it again even if the handler throws.
 * RunLatchedOperation runs its handler only when the count is zero or below.
 */
using System;

namespace WelraFen
{
	public class Latch
	{
		private int count;

		public void Increment()
		{
			count++;
		}

		public void Decrement()
		{
			count--;
		}

		public bool IsLatched
		{
			get { return count > 0; }
		}

		public void RunInsideLatch(VoidHandler handler)
		{
			if (handler == null)
			{
				throw new ArgumentNullException("handler");
			}

			Increment();
			try
			{
				handler.Invoke();
			}
			finally
			{
				Decrement();
			}
		}

		public void RunLatchedOperation(VoidHandler handler)
		{
			if (handler == null)
			{
				throw new ArgumentNullException("handler");
			}

			if (IsLatched)
			{
				return; // operation is latched, do not run it
			}

			handler.Invoke();
		}
	}
}
