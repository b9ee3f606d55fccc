/*
 * Resolves instances from Caliburn.Micro's IoC container, either by generic type, by generic type
 * and key, or by runtime Type without a key.
 */
using Caliburn.Micro;

namespace EnvironmentalControlApplication.ViewModels
{
    public class RemoteAppBaseViewModelFactory : IRemoteAppBaseViewModelFactory
    {
        public T Get<T>()
        {
            return IoC.Get<T>();
        }

        public T Get<T>(string key)
        {
            return IoC.Get<T>(key);
        }

        public object Get(System.Type type)
        {
            return IoC.GetInstance(type, null);
        }

    }
}
