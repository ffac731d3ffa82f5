/*
 * Carries the outcome of an activity: either a result object or the exception it failed with.
 * HasFailed depends only on the error being set, so a result built from a null exception counts as
 * a success.
 */
using System;

namespace WelraFen.Purgatory
{
	public class ActivityResult
	{
		private object result;

		private Exception activityError;

		public ActivityResult(object result)
		{
			this.result = result;
		}

		public ActivityResult(Exception activityError)
		{
			this.activityError = activityError;
		}

		#region Properties

		public Exception ActivityError
		{
			get { return activityError; }
			set { activityError = value; }
		}

		public bool HasFailed
		{
			get { return activityError != null; }
		}

		public object Result
		{
			get { return result; }
			set { result = value; }
		}

		#endregion
	}
}
