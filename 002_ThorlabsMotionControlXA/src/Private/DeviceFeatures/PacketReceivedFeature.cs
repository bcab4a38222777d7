/*
 * Exposes raw packets from the device as the PacketReceived event. The first handler added
 * registers one native packet callback, kept alive by a GCHandle. When a removal leaves the
 * handler list empty, the callback is unregistered and the handle freed. Packets are delivered
 * through OnNativePacketReceived with the feature itself as sender.
 */
namespace Thorlabs.MotionControl.XA.Private.DeviceFeatures
{
    using System;
    using System.Runtime.InteropServices;
    using Structs;
    using XA;
    using XA.DeviceFeatures;

    internal class PacketReceivedFeature : DeviceFeature, IPacketReceived
    {
        #region Fields

        private IntPtr _nativeCallbackPtr;

        /// <summary>
        /// Keeps the callback delegate alive while native code holds its pointer. IsAllocated marks
        /// whether a registration exists.
        /// </summary>
        private GCHandle _packetHandlerGCHandle;

        private event EventHandler<PacketReceivedEventArgs> _packetReceivedEvent;

        private object _nativeRegistrationLock = new object();
        private object _packetReceivedEventLock = new object();

        #endregion Fields

        #region Constructors

        internal PacketReceivedFeature(INativeFunctions nativeFunctions, uint deviceHandle, IDeviceErrorUtilities errorUtilities)
            : base(deviceHandle, nativeFunctions, errorUtilities)
        {
        }

        #endregion Constructors

        #region Events

        public event EventHandler<PacketReceivedEventArgs> PacketReceived
        {
            add
            {
                // EnsureNativeHandlerRegistered takes its own lock, so registering and adding the
                // handler are two separately locked steps.
                EnsureNativeHandlerRegistered();
                lock (_packetReceivedEventLock)
                {
                    _packetReceivedEvent += value;
                }
            }

            remove
            {
                bool eventEmpty = false;
                lock (_packetReceivedEventLock)
                {
                    _packetReceivedEvent -= value;
                    // Null means the handler just removed was the last one, which triggers
                    // unregistration.
                    eventEmpty = _packetReceivedEvent == null;
                }
                if (eventEmpty)
                {
                    RemoveNativeHandlerRegistration();
                }
            }
        }

        #endregion Events

        #region Methods

        private void EnsureNativeHandlerRegistered()
        {
            lock (_nativeRegistrationLock)
            {
                if (_packetHandlerGCHandle.IsAllocated == false)
                {
                    PacketHandler packetCallback = new PacketHandler(OnNativePacketReceived);
                    _packetHandlerGCHandle = GCHandle.Alloc(packetCallback);
                    _nativeCallbackPtr = Marshal.GetFunctionPointerForDelegate(packetCallback);
                    ResultCode result = _nativeFunctions.TLMC_RegisterPacketHandler(_deviceHandle, _nativeCallbackPtr, UIntPtr.Zero);
                    if (result != ResultCode.Success)
                    {
                        _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_RegisterPacketHandler", "Unable to register packet handler.");
                    }
                }
            }
        }

        private void OnNativePacketReceived(byte[] buffer, UIntPtr bufferLength, UIntPtr userData)
        {
            // The sender is this feature rather than a device. The ?. operator reads the delegate
            // once, so an empty list means no call.
            _packetReceivedEvent?.Invoke(this, new PacketReceivedEventArgs(buffer));
        }

        private void RemoveNativeHandlerRegistration()
        {
            lock( _nativeRegistrationLock )
            {
                if (_packetHandlerGCHandle.IsAllocated)
                {
                    ResultCode result = _nativeFunctions.TLMC_UnregisterPacketHandler(_deviceHandle, _nativeCallbackPtr);
                    if (result != ResultCode.Success)
                    {
                        _errorUtilities.ProcessDeviceErrors(result, "RENBEVIK_UnregisterPacketHandler", "Unable to unregister packet handler.");
                    }
                    // Freeing clears IsAllocated, so the next handler added registers again.
                    _packetHandlerGCHandle.Free();
                }
            }
        }

        #endregion Methods
    }
}
