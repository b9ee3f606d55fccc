/*
 * Static entry point that forwards every view-model lookup to one replaceable factory. The static
 * constructor installs RemoteAppBaseViewModelFactory, and SetupFactory swaps in another factory
 * for all later calls.
 */
using System;
using VirtualRemote.Models;

namespace EnvironmentalControlApplication.ViewModels
{
    public class ViewModelInstanceFactory
    {
        private static IRemoteAppBaseViewModelFactory _factory;

        static ViewModelInstanceFactory()
        {
            _factory = new RemoteAppBaseViewModelFactory();
        }

        public static void SetupFactory(IRemoteAppBaseViewModelFactory factory)
        {
            // The swap is global. Passing null makes every later GetViewModel call throw
            // NullReferenceException.
            _factory = factory;
        }

        public static T GetViewModel<T>()
        {
            return _factory.Get<T>();
        }

        public static T GetViewModel<T>(string key)
        {
            return _factory.Get<T>(key);
        }

        public static object GetViewModel(Type type)
        {
            return _factory.Get(type);
        }
    }
}
