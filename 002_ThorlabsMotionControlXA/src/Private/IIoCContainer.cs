namespace Thorlabs.MotionControl.XA.Private
{
    /// <summary>
    /// A small container: registers a type mapping or a singleton instance, then resolves instances
    /// by type.
    /// </summary>
    internal interface IIoCContainer
    {
        void Register<TIn, TOut>() where TOut : TIn;

        void RegisterSingleton<TIn, TOut>(TOut obj) where TOut : TIn;

        T GetInstance<T>();
    }
}
