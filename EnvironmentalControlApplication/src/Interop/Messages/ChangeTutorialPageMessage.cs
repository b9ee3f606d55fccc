/*
 * Names a tutorial page to switch to, either by view model type or by TutorialPage. Each
 * constructor sets only one of the two fields, so the other keeps its default value.
 */
using System;
using EnvironmentalControlApplication.Interop.Interfaces;
using EnvironmentalControlApplication.ViewModels.Tutorial;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class ChangeTutorialPageMessage : IRemoteMessage
    {
        public readonly Type ViewModelType;

        public ChangeTutorialPageMessage(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }

        public readonly TutorialPage TutorialPage;

        public ChangeTutorialPageMessage(TutorialPage tutorialPage)
        {
            TutorialPage = tutorialPage;
        }
    }
}
