/*
 * Loads the saved remotes from the XML data file in two stages: it parses the file and its Version
 * attribute and refuses a file newer than this software, then builds each Remote element with its
 * Pad and Button children and adds them to the collection in one call. Parse, cast and enum
 * failures in either stage are rewrapped as CorruptedDataFileException; other exceptions, such as
 * a missing file, pass through unchanged.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Caliburn.Micro;
using EnvironmentalControlApplication.Exceptions;
using EnvironmentalControlApplication.Utilities.Interfaces;
using Tobii.HgbIRLibrary;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.Utilities
{
    /// <summary>
    /// Reads the data file that <see cref="DataFileSaver"/> writes back into the
    /// remote-controller collection. A loaded button keeps its icon name and no geometry; the pads
    /// restore the icon from the name.
    /// </summary>
    public class DataFileLoader : IDataFileLoader
    {
        private readonly IRemoteControllerCollection _remoteControllerCollection;

        public DataFileLoader(IRemoteControllerCollection remoteControllerCollection)
        {
            _remoteControllerCollection = remoteControllerCollection;
        }

        public void Load()
        {
            XElement root;
            Version fileVersion;
            try
            {
                // The path comes from the IRemoteSerializer resolved through IoC at each call, so
                // that service must be registered before loading.
                root = XElement.Load(IoC.Get<IRemoteSerializer>().DataFilePath);
                // A missing Version attribute casts to null and makes Version.Parse throw an
                // ArgumentException; "abc" also gives an ArgumentException and "1.x" a
                // FormatException.
                fileVersion = Version.Parse((string)root.Attribute("Version"));
            }
            catch (Exception exception) when (IsUnreadable(exception))
            {
                throw new CorruptedDataFileException("The data file cannot be read.", exception);
            }

            // Versions compare field by field: a 1.1 file is refused by 1.0 software, while 1.0 or
            // older loads.
            if (fileVersion > Version.Parse(AppSettings.AppDataFileVersion))
            {
                throw new OldSoftwareVersionException(string.Format("The data file has version {0}, newer than this software's {1}.", fileVersion, AppSettings.AppDataFileVersion));
            }

            try
            {
                // ToList reads every remote before AddRange runs, so a bad element anywhere leaves
                // the collection without any of this file's remotes.
                _remoteControllerCollection.AddRange(root.Elements("Remote").Select(ReadRemote).ToList());
            }
            catch (Exception exception) when (IsUnreadable(exception))
            {
                throw new CorruptedDataFileException("The data file cannot be read.", exception);
            }
        }

        /// <summary>
        /// The exception types of malformed content: bad XML, missing attributes (the casts and
        /// Enum.Parse reject null), unknown enum names, and numbers or booleans that fail their
        /// cast or overflow.
        /// </summary>
        private static bool IsUnreadable(Exception exception)
        {
            return exception is XmlException || exception is ArgumentException
                   || exception is FormatException || exception is OverflowException;
        }

        private static IRemoteController ReadRemote(XElement element)
        {
            // Missing string attributes become null, while a missing ModelIndex or IsInTestMode
            // throws, because the int and bool casts of XAttribute reject null.
            var remote = new RemoteController
            {
                Name = (string)element.Attribute("Name"),
                Brand = (string)element.Attribute("Brand"),
                TypeText = (string)element.Attribute("TypeText"),
                ModelIndex = (int)element.Attribute("ModelIndex"),
                DeviceType = Parse<DeviceType>(element.Attribute("DeviceType")),
                IsInTestMode = (bool)element.Attribute("IsInTestMode")
            };

            foreach (var pad in element.Elements("Pad"))
            {
                remote.AddButtons(Parse<PadName>(pad.Attribute("Name")), pad.Elements("Button").Select(ReadButton).ToList());
            }

            return remote;
        }

        private static IRemoteButton ReadButton(XElement element)
        {
            return new RemoteButton(new ButtonId(Parse<PadButton>(element.Attribute("Id"))))
            {
                Label = (string)element.Attribute("Label"),
                IconName = (string)element.Attribute("IconName"),
                HasIcon = (bool)element.Attribute("HasIcon"),
                Signal = (string)element.Attribute("Signal"),
                SignalLength = Parse<SignalLength>(element.Attribute("SignalLength")),
                ButtonIndex = (int)element.Attribute("ButtonIndex"),
                ButtonType = Parse<ButtonType>(element.Attribute("ButtonType")),
                SignalRemoved = (bool)element.Attribute("SignalRemoved"),
                IsProgrammed = Parse<ButtonState>(element.Attribute("IsProgrammed"))
            };
        }

        private static T Parse<T>(XAttribute attribute)
        {
            return (T)Enum.Parse(typeof(T), (string)attribute);
        }
    }
}
