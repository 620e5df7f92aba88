/*
 * Exception type that adds nothing to System.Exception except its own type, so a catch can single
 * it out; it has the four usual constructors, the last for serialization.
 */
using System;
using System.Runtime.Serialization;

namespace MsmsImportExport
{
    [Serializable()]
    internal class SkipFileException : System.Exception
    {
        public SkipFileException() : base()
        {
        }

        public SkipFileException(string message) : base(message)
        {
        }

        public SkipFileException(string message, System.Exception inner) : base(message, inner)
        {
        }

        protected SkipFileException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
