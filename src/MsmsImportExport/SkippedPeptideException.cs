/*
 * Exception type with no members beyond System.Exception, so a handler can catch it apart from
 * other failures; it offers the standard message, inner-exception and serialization constructors.
 */
using System;
using System.Runtime.Serialization;

namespace MsmsImportExport
{
    [Serializable()]
    internal class SkippedPeptideException : System.Exception
    {
        public SkippedPeptideException() : base()
        {
        }

        public SkippedPeptideException(string message) : base(message)
        {
        }

        public SkippedPeptideException(string message, System.Exception inner) : base(message, inner)
        {
        }

        protected SkippedPeptideException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
