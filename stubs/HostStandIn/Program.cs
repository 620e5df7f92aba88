// Stand-in for the host program that loads import methods; it is not the host and does only its
// part: find the import-method exports in the plug-in folder through MEF, call them, and print
// what comes back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;

namespace HostStandIn
{
    internal static class Program
    {
        private const string ImportMethodContract = "Nonlinear.Rothbury.Lcms.ProteinIdImportMethod";

        [STAThread]
        private static void Main()
        {
            var pluginFolder = AppDomain.CurrentDomain.BaseDirectory;
            using (var catalog = new DirectoryCatalog(pluginFolder, "*.dll"))
            using (var container = new CompositionContainer(catalog))
            {
                var exports = container.GetExports<Func<IEnumerable<IDictionary<string, object>>>, IDictionary<string, object>>(ImportMethodContract);
                foreach (var export in exports)
                {
                    Console.WriteLine("Title: {0}", export.Metadata["Title"]);
                    Console.WriteLine("Identifier: {0}", export.Metadata["Identifier"]);
                    Console.WriteLine("MsmsExportMethod: {0}", export.Metadata["MsmsExportMethod"]);
                    var hits = export.Value();
                    if (hits == null)
                    {
                        Console.WriteLine("cancelled");
                        continue;
                    }
                    var count = 0;
                    foreach (var hit in hits)
                    {
                        Console.WriteLine(string.Join("; ", hit.Select(p => p.Key + "=" + Format(p.Value))));
                        count++;
                    }
                    Console.WriteLine("{0} hits", count);
                }
            }
        }

        private static string Format(object value)
        {
            if (value is IDictionary<string, object> dictionary)
            {
                return "{" + string.Join(", ", dictionary.Select(p => p.Key + "=" + Format(p.Value))) + "}";
            }
            if (value is IEnumerable list && !(value is string))
            {
                return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
            }
            return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
