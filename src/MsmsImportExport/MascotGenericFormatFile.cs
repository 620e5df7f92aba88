using System;
using System.Collections.Generic;
using System.IO;

namespace MsmsImportExport
{
    /// <summary>
    /// A peak list in the Mascot generic format: one entry per BEGIN IONS ... END IONS block.
    /// </summary>
    internal class MascotGenericFormatFile
    {
        private readonly List<MascotGenericFormatEntry> entries = new List<MascotGenericFormatEntry>();

        /// <summary>
        /// Only the KEY=VALUE lines inside blocks are kept; peak lines and keys outside blocks are
        /// passed over.
        /// </summary>
        public MascotGenericFormatFile(Stream stream)
        {
            var reader = new StreamReader(stream);
            Dictionary<string, string> values = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Equals("BEGIN IONS", StringComparison.OrdinalIgnoreCase))
                {
                    values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                }
                else if (line.Equals("END IONS", StringComparison.OrdinalIgnoreCase))
                {
                    if (values != null)
                    {
                        entries.Add(new MascotGenericFormatEntry(values));
                    }
                    values = null;
                }
                else if (values != null)
                {
                    var key = line.BeforeFirst('=');
                    if (key.Length > 0)
                    {
                        values[key] = line.AfterFirst('=');
                    }
                }
            }
        }

        public IEnumerable<MascotGenericFormatEntry> Entries
        {
            get { return entries; }
        }
    }
}
