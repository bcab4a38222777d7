/*
 * Registers the library's services in an IoC container, and the order matters. The DeviceFactory
 * and SystemManager constructors fetch already-registered singletons through GetInstance, so
 * NativeFunctions must come before DeviceFactory, and every dependency before SystemManager.
 */
namespace Thorlabs.MotionControl.XA.Private
{
    internal static class InterfaceMap
    {
        public static void RegisterTypes(IIoCContainer iocContainer)
        {
            iocContainer.RegisterSingleton<ISystemErrorUtilities, SystemErrorUtilities>(new SystemErrorUtilities());
            iocContainer.RegisterSingleton<INativeFunctions, NativeFunctions>(new NativeFunctions());
            iocContainer.RegisterSingleton<IDeviceFactory, DeviceFactory>(new DeviceFactory(iocContainer.GetInstance<INativeFunctions>()));
            // Registered by type pairing without a prebuilt instance, unlike the others.
            iocContainer.Register<ILoggingSubscriptionFactory, LoggingSubscriptionFactory>();
            iocContainer.RegisterSingleton<ISystemManager, SystemManager>(new SystemManager(iocContainer.GetInstance<IDeviceFactory>(), iocContainer.GetInstance<INativeFunctions>(), iocContainer.GetInstance<ILoggingSubscriptionFactory>(), iocContainer.GetInstance<ISystemErrorUtilities>()));
        }
    }
}
