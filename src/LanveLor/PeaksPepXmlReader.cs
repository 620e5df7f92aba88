/*
 * Reads pepXML search hits through a pluggable title reader, and the factory plugs in the
 * .mgf-based lookup that asks the user for files. Each ReadHits call builds a new PepXmlReader
 * over the given text with a fixed list of score names and the stored title reader.
 */
using MsmsImportExport;
using System.Collections.Generic;
using System.IO;

namespace LanveLor
{
    public class PeaksPepXmlReader
    {
        public static PeaksPepXmlReader CreateReaderWhichAsksUserForMgfFiles()
        {
            return new PeaksPepXmlReader(new MgfPepXmlQueryTitleReader(new UseFindMgfFileDialog()));
        }

        private readonly IPepXmlQueryTitleReader titleReader;

        public PeaksPepXmlReader(IPepXmlQueryTitleReader titleReader)
        {
            this.titleReader = titleReader;
        }

        public IEnumerable<TitledPeptideSearchHit> ReadHits(TextReader reader)
        {
            var pepXmlReader = new PepXmlReader(reader,
                    new[] { "PeaksDenovoScore", "PeaksScore", "xcorr", "Score (%)", "-10lgP" }, titleReader);
            return pepXmlReader.ReadHits();
        }
    }
}
