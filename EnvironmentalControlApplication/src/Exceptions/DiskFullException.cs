/*
 * Exception thrown when free space falls below the threshold before a save, or when the write
 * fails on a full disk.
 */
using System;

namespace EnvironmentalControlApplication.Exceptions
{
    public class DiskFullException : Exception
    {
        public DiskFullException(string message)
            : base(message)
        {
        }

        public DiskFullException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
