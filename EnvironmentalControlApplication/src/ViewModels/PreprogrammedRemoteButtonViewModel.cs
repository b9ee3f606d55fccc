/*
 * Holds one selectable entry in a list of preprogrammed remotes: its name, its position given as a
 * string, and its device type, all set by the constructor but changeable later. IsSelected raises
 * a change notice so the view can highlight the entry.
 */
using Caliburn.Micro;
using Tobii.HgbIRLibrary;

namespace EnvironmentalControlApplication.ViewModels
{
    public class PreprogrammedRemoteButtonViewModel : PropertyChangedBase
    {
        private bool _isSelected;

        public PreprogrammedRemoteButtonViewModel(string name, string numberInCollection, DeviceType deviceType)
        {
            Name = name;
            NumberInCollection = numberInCollection;
            DeviceType = deviceType;
        }

        public string NumberInCollection { get; set; }

        public string Name { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                NotifyOfPropertyChange("IsSelected");
            }
        }

        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// Not set by the constructor, so it stays 0 until it is assigned.
        /// </summary>
        public int ModelIndex { get; set; }
    }
}
