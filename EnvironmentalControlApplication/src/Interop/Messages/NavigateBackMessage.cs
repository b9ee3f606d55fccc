/*
 * Carries the view model type to navigate back from or to; the field is readonly.
 */
using System;
using EnvironmentalControlApplication.Interop.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class NavigateBackMessage : IRemoteMessage
    {
        public readonly Type ViewModelType;

        public NavigateBackMessage(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }
    }
}
