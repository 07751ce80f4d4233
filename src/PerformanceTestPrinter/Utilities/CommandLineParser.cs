/*
 * Parses arguments like /name=value, -name=value or a bare /flag into a name lookup that ignores
 * case. A bare flag is stored with a null value, so only HasArgument tells it apart from an absent
 * name.
 */
using System;
using System.Collections.Generic;

namespace taldario.PDFCreator.Utilities
{
    public class CommandLineParser
    {
        private readonly Dictionary<string, string> _arguments = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public CommandLineParser(string[] args)
        {
            foreach (var arg in args)
            {
                // TrimStart removes any run of leading slashes and dashes. Splitting into at most
                // two parts keeps later '=' in the value, as in "Document=C:\docs\a=b.rtf".
                var nameAndValue = arg.TrimStart('/', '-').Split(new[] {'='}, 2);
                // The indexer assignment lets a repeated name overwrite its earlier value instead
                // of throwing.
                _arguments[nameAndValue[0]] = nameAndValue.Length > 1 ? nameAndValue[1] : null;
            }
        }

        public string GetArgument(string name)
        {
            string value;
            _arguments.TryGetValue(name, out value);
            return value;
        }

        public bool HasArgument(string name)
        {
            return _arguments.ContainsKey(name);
        }
    }
}
