using System;

namespace EnvironmentalControlApplication.ViewModels
{
    /// <summary>
    /// Resolves view models, so the static ViewModelInstanceFactory can be given a replacement.
    /// </summary>
    public interface IRemoteAppBaseViewModelFactory
    {
        T Get<T>();

        T Get<T>(string key);

        object Get(Type type);
    }
}
