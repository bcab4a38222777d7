using System;

namespace Thorlabs.MotionControl.XA
{
	/// <summary>
	/// Time intervals for use with APT_API functions.
	/// </summary>
	public class Timeout
	{
		/// <summary>
		/// Timeout value that signifies a functions should wait indefinitely.
		/// </summary>
		public static readonly TimeSpan Infinite = TimeSpan.FromMilliseconds(-1);

		/// <summary>
		/// Timeout value that signifies a function should return immediately and not wait.
		/// </summary>
		public static readonly TimeSpan Zero = TimeSpan.FromMilliseconds(0);

		/// <summary>
		/// Timeout value that means that the parameter is unused.
		/// </summary>
		public static readonly TimeSpan Unused = TimeSpan.FromMilliseconds(-2.0);
	}
}
