using System.Collections.Generic;
using System.Xml.Linq;

namespace MsmsImportExport
{
    /// <summary>
    /// Gives the spectrum titles a pepXML spectrum query may stand for; none means its hits are
    /// left out.
    /// </summary>
    public interface IPepXmlQueryTitleReader
    {
        IEnumerable<string> PossibleTitles(XElement spectrumQuery);
    }
}
