using System;
using System.Collections.Generic;

namespace MsmsImportExport
{
    /// <summary>
    /// Peak-list files by name. A file once given is kept, so the user is asked for each name
    /// only until one is given.
    /// </summary>
    internal class MascotGenericFormatFiles
    {
        private readonly IAskForMgfFile mgfFinder;
        private readonly Dictionary<string, MascotGenericFormatFile> files
            = new Dictionary<string, MascotGenericFormatFile>(StringComparer.OrdinalIgnoreCase);

        public MascotGenericFormatFiles(IAskForMgfFile mgfFinder)
        {
            this.mgfFinder = mgfFinder;
        }

        /// <summary>
        /// Returns null when no file is given for the name.
        /// </summary>
        public MascotGenericFormatFile File(string fileName)
        {
            MascotGenericFormatFile file;
            if (!files.TryGetValue(fileName, out file))
            {
                using (var stream = mgfFinder.Open(fileName))
                {
                    if (stream == null)
                    {
                        return null;
                    }
                    file = new MascotGenericFormatFile(stream);
                }
                files.Add(fileName, file);
            }
            return file;
        }
    }
}
