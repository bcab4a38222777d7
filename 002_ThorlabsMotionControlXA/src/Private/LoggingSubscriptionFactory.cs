/*
 * Creates logging subscriptions that all share the native-function table and system error
 * utilities given to the factory.
 */
namespace Thorlabs.MotionControl.XA.Private
{
	internal class LoggingSubscriptionFactory : ILoggingSubscriptionFactory
	{
		protected readonly INativeFunctions _nativeFunctions;
		protected readonly ISystemErrorUtilities _errorUtilities;
		protected readonly StringUtilities _stringUtilities;

		internal LoggingSubscriptionFactory(INativeFunctions nativeFunctions, ISystemErrorUtilities errorUtilities)
		{
			_nativeFunctions = nativeFunctions;
			_errorUtilities = errorUtilities;
		}

		/// <summary>
		/// Each call builds a new LoggingReceiver, which registers with the native side during
		/// construction and can throw there.
		/// </summary>
		public ILoggingSubscription Create(System.EventHandler<LogItemAddedEventArgs> logHandler, LogLevel level, LogCategoryFilters categoryFilter)
		{
			return new LoggingReceiver(logHandler, level, categoryFilter, _nativeFunctions, _errorUtilities);
		}
	}
}
