/*
 * Serializable exception for failures in creating an MS2 export file; the test expects it when
 * WriteToFolderStreamCreator is given a folder that does not exist.
 */
using System;
using System.Runtime.Serialization;

namespace MsmsImportExport
{
    [Serializable()]
    internal class MS2FileCreationException : System.Exception
    {
        public MS2FileCreationException() : base()
        {
        }

        public MS2FileCreationException(string message) : base(message)
        {
        }

        public MS2FileCreationException(string message, System.Exception inner) : base(message, inner)
        {
        }

        protected MS2FileCreationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
