/*
 * Registers a managed callback with the native logging system and forwards each native log line to
 * a managed event handler as LogItemAddedEventArgs. The constructor subscribes at once with the
 * requested level and category bits. Unsubscribe detaches the handler, unregisters the native
 * callback and frees the handle that kept the delegate alive. A lock guards the registration
 * state, so repeated calls register or unregister at most once.
 */
using System;
using System.Runtime.InteropServices;

namespace Thorlabs.MotionControl.XA.Private
{
	class LoggingReceiver : ILoggingSubscription
	{
		/// <summary>
		/// Bit flags that Subscribe ORs together into the native category mask.
		/// </summary>
		private const uint UserCategoryFilter = 1;
		private const uint InternalCategoryFilter = 2;
		private const uint CommunicationCategoryFilter = 4;
		private const uint NativeApiCategoryFilter = 8;

		protected readonly INativeFunctions _nativeFunctions;
		protected readonly ISystemErrorUtilities _errorUtilities;
		protected readonly StringUtilities _stringUtilities;

		private EventHandler<LogItemAddedEventArgs> _externalHandler = null;
		private GCHandle _handlerGCHandle;
		private IntPtr _nativeCallbackPtr;

		private object _nativeRegistrationLock = new object();

		internal LoggingReceiver(EventHandler<LogItemAddedEventArgs> externalHandler, LogLevel level, LogCategoryFilters categoryFilters, INativeFunctions nativeFunctions, ISystemErrorUtilities errorUtilities)
		{
			_nativeFunctions = nativeFunctions;
			_errorUtilities = errorUtilities;
			_stringUtilities = new StringUtilities();

			_externalHandler = externalHandler;
			Subscribe(level, categoryFilters);
		}

		private void Subscribe(LogLevel level, LogCategoryFilters categoryFilters)
		{
			// For example, IncludeUser and IncludeCommunication together give 1 | 4 = 5.
			uint newCategoryFilters = 0;
			var newLevel = Convert.ToUInt16(level);

			if (categoryFilters.IncludeCommunication)
				newCategoryFilters |= CommunicationCategoryFilter;

			if (categoryFilters.IncludeInternal)
				newCategoryFilters |= InternalCategoryFilter;

			if (categoryFilters.IncludeNativeApi)
				newCategoryFilters |= NativeApiCategoryFilter;

			if (categoryFilters.IncludeUser)
				newCategoryFilters |= UserCategoryFilter;

			lock (_nativeRegistrationLock)
			{
				// Registers only when no handle is held, so a second Subscribe call does not
				// register again.
				if (!_handlerGCHandle.IsAllocated)
				{
					var handler = new LoggingHandler(OnNativeLogItemReceived);
					//we keep these members private and there is no other references to them preventing the loggingHandler from garbage collection.
					_handlerGCHandle = GCHandle.Alloc( handler );
					// The pointer stays valid only while the delegate is alive, which the GCHandle
					// above ensures until Unsubscribe frees it.
					_nativeCallbackPtr = Marshal.GetFunctionPointerForDelegate( handler );

					ResultCode registrationResult = _nativeFunctions.TLMC_RegisterLoggingHandler( _nativeCallbackPtr, newLevel, newCategoryFilters, UIntPtr.Zero );
					if ( registrationResult != ResultCode.Success )
						_errorUtilities.ProcessSystemErrors( registrationResult, "TLMC_RegisterLoggingHandler", "Unable to register logging handler." );
				}
			}
		}

		public void Unsubscribe()
		{
			// Cleared before unregistering, so a log line that arrives meanwhile is dropped rather
			// than forwarded.
			_externalHandler = null;

			lock (_nativeRegistrationLock)
			{
				if (_handlerGCHandle.IsAllocated)
				{
					ResultCode unregistrationResult = _nativeFunctions.TLMC_UnregisterLoggingHandler(_nativeCallbackPtr);
					if ( unregistrationResult != ResultCode.Success )
						_errorUtilities.ProcessSystemErrors( unregistrationResult, "TLMC_UnregisterLoggingHandler", "Unable to unregister logging handler." );

					_handlerGCHandle.Free();
				}
			}
		}

		private void OnNativeLogItemReceived(byte[] buffer, UIntPtr bufferLength, UIntPtr userData)
		{
			// Decodes the buffer as UTF-8 up to its first zero byte; the handler is invoked with a
			// null sender.
			var newEvent = new LogItemAddedEventArgs(_stringUtilities.GetFromCString(buffer));
			_externalHandler?.Invoke(null, newEvent);
		}
	}
}
