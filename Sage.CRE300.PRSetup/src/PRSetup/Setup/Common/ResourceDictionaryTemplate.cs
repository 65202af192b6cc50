/*
 * Loads a compiled XAML resource dictionary from the executing assembly's ".g.resources" manifest
 * stream. It scans the entries for a key containing the given text, reads the first matching BAML
 * stream node by node, and casts the result. It returns null if the stream is absent, nothing
 * matches, or the root is not a ResourceDictionary.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Baml2006;
using System.Xaml;

namespace Sage.CRE300.PRSetup.Setup.Common
{
    public static class ResourceDictionaryTemplate
    {
        public static ResourceDictionary GetResourceDictionary(string file)
        {
            ResourceDictionary result = null;
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            string resourceName = assembly.GetName().Name + ".g.resources";
            Stream stream = assembly.GetManifestResourceStream(resourceName);
            if (stream != null)
            {
                using (var reader = new ResourceReader(stream))
                {
                    // The match is a case-insensitive substring test, so "styles" also matches any
                    // longer key containing it. Non-string keys become empty and never match a
                    // non-empty file.
                    var bamlStreams = (from entry in reader.Cast<DictionaryEntry>()
                                       let key = entry.Key as string ?? string.Empty
                                       where key.IndexOf(file, StringComparison.OrdinalIgnoreCase) != -1
                                       select entry.Value).OfType<Stream>();

                    // Continue to process bamlStreams.
                    foreach (Baml2006Reader bamlReader in from bamlStream in bamlStreams
                                                          select new Baml2006Reader(bamlStream))
                    {
                        using (var writer = new XamlObjectWriter(bamlReader.SchemaContext))
                        {
                            // Every node is copied into the writer before Result is read, since
                            // Result holds the built object only after the whole stream is
                            // written.
                            while (bamlReader.Read())
                                writer.WriteNode(bamlReader);

                            result = writer.Result as ResourceDictionary;
                            // Stops after the first match, so later matching entries are ignored.
                            break;
                        }
                    }
                }
            }

            return result;
        }
    }
}
