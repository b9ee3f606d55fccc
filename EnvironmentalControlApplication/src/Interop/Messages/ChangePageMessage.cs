/*
 * Message asking to show another page, named by the type of its view model, such as
 * IconLibraryViewModel.
 */
using System;
using EnvironmentalControlApplication.Interop.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class ChangePageMessage : IRemoteMessage
    {
        public readonly Type ViewModelType;

        public ChangePageMessage(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }
    }
}
