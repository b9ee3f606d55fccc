/*
 * Exception thrown when the data file carries a version newer than the one this software reads and
 * writes.
 */
using System;

namespace EnvironmentalControlApplication.Exceptions
{
    public class OldSoftwareVersionException : Exception
    {
        public OldSoftwareVersionException(string message)
            : base(message)
        {
        }

        public OldSoftwareVersionException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
