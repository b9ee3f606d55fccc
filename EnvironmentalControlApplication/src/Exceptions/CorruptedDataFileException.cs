/*
 * Exception thrown when the data file cannot be parsed or holds values that cannot be read back
 * into remotes.
 */
using System;

namespace EnvironmentalControlApplication.Exceptions
{
    public class CorruptedDataFileException : Exception
    {
        public CorruptedDataFileException(string message)
            : base(message)
        {
        }

        public CorruptedDataFileException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
