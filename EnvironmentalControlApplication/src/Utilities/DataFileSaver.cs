/*
 * Saves the remotes to the XML data file that DataFileLoader reads: it refuses to start when the
 * disk-full check trips, builds the whole document in memory from the collection, then creates the
 * folder and writes the file synchronously. Both the early check and a full-disk write error end
 * in DiskFullException, so callers catch one type for both.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Caliburn.Micro;
using EnvironmentalControlApplication.Exceptions;
using EnvironmentalControlApplication.Utilities.Interfaces;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.Utilities
{
    /// <summary>
    /// Writes the whole remote-controller collection, every remote with its buttons per pad, to
    /// the data file, stamped with the data-file version of this software.
    /// </summary>
    public class DataFileSaver : IDataFileSaver
    {
        /// <summary>
        /// Win32 error codes for a full disk, which an IOException carries in the low 16 bits of
        /// its HResult.
        /// </summary>
        private const int ErrorHandleDiskFull = 0x27;
        private const int ErrorDiskFull = 0x70;

        private readonly IRemoteControllerCollection _remoteControllerCollection;

        public DataFileSaver(IRemoteControllerCollection remoteControllerCollection)
        {
            _remoteControllerCollection = remoteControllerCollection;
        }

        public Task Save()
        {
            // Checked before any writing; the check itself reports not full when its threshold or
            // drive cannot be read, leaving the write to fail on its own.
            if (DiskFullChecker.IsDiskFull())
            {
                throw new DiskFullException("There is not enough free space to save the remotes.");
            }

            // Null strings are written as empty attributes, so they load back as empty strings,
            // not null; enums go out by name and bools as true or false, matching the loader's
            // Enum.Parse and bool casts.
            var document = new XDocument(
                new XDeclaration("1.0", "utf-8", "yes"),
                new XElement("Remotes",
                    new XAttribute("Version", AppSettings.AppDataFileVersion),
                    _remoteControllerCollection.Controllers.Select(remote => new XElement("Remote",
                        new XAttribute("Name", remote.Name ?? string.Empty),
                        new XAttribute("Brand", remote.Brand ?? string.Empty),
                        new XAttribute("TypeText", remote.TypeText ?? string.Empty),
                        new XAttribute("ModelIndex", remote.ModelIndex),
                        new XAttribute("DeviceType", remote.DeviceType),
                        new XAttribute("IsInTestMode", remote.IsInTestMode),
                        remote.Buttons.Select(pad => new XElement("Pad",
                            new XAttribute("Name", pad.Key),
                            pad.Value.Select(button => new XElement("Button",
                                new XAttribute("Id", button.ButtonId.Id),
                                new XAttribute("Label", button.Label ?? string.Empty),
                                new XAttribute("IconName", button.IconName ?? string.Empty),
                                new XAttribute("HasIcon", button.HasIcon),
                                new XAttribute("Signal", button.Signal ?? string.Empty),
                                new XAttribute("SignalLength", button.SignalLength),
                                new XAttribute("ButtonIndex", button.ButtonIndex),
                                new XAttribute("ButtonType", button.ButtonType),
                                new XAttribute("SignalRemoved", button.SignalRemoved),
                                new XAttribute("IsProgrammed", button.IsProgrammed)))))))));

            var path = IoC.Get<IRemoteSerializer>().DataFilePath;
            // Written before the task is returned, so a save on closing ends before the program does.
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                document.Save(path);
            }
            catch (IOException exception) when ((exception.HResult & 0xFFFF) == ErrorDiskFull
                                                || (exception.HResult & 0xFFFF) == ErrorHandleDiskFull)
            {
                // Masking keeps the Win32 code in the low word: 0x80070070 masks to 0x70 and
                // becomes DiskFullException, while other IOExceptions, such as a sharing
                // violation, pass through unchanged.
                throw new DiskFullException(exception.Message, exception);
            }
            // Everything is written by now; any failure above is thrown from the call itself, not
            // stored in the returned task.
            return Task.CompletedTask;
        }
    }
}
