/*
 * Builds, once in the static constructor, a map from numeric command codes to the names of
 * NamedPipe's public constants prefixed CNP_, RNP_ or ENP_, and formats unknown codes from their
 * bit fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BrariTo
{
    public static class NamedPipeCommandDictionaryFactory
    {
        private static readonly Dictionary<uint, string> CommandLookups;

        static NamedPipeCommandDictionaryFactory()
        {
            CommandLookups = GetNamedPipeCommandLookups();
        }

        public static Dictionary<uint, string> GetLookUps()
        {
            // Returns the shared instance, so a caller's edits affect every later lookup.
            return CommandLookups;
        }

        public static string GetNamedPipeString(uint command)
        {
            return CommandLookups.ContainsKey(command) ? CommandLookups[command] : PrintableCommandID(command);
        }

        private static Dictionary<uint, string> GetNamedPipeCommandLookups()
        {
            // IsLiteral without IsInitOnly picks const fields; a duplicate value makes
            // ToDictionary throw during type initialisation.
            return typeof(NamedPipe)
                .GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy)
                .Where(fi => fi.IsLiteral && !fi.IsInitOnly &&
                             (fi.Name.StartsWith("CNP_") || fi.Name.StartsWith("RNP_") ||
                              fi.Name.StartsWith("ENP_")))
                .ToDictionary(f => (uint) f.GetValue(null), f => f.Name);
        }

        private static string PrintableCommandID(uint command)
        {
            // Example: 0x20010005 gives top hex digit '2', subsystem "001" and low part "00005",
            // printed "2-001-00005".
            var type = (command & 0xF0000000).ToString("X8")[0];
            var subSys = ((command & 0x0FFF0000) >> 16).ToString("X3");
            var command1 = (command & 0x0000FFFF).ToString("D5");

            return string.Format("{0}-{1}-{2}", type, subSys, command1);
        }
    }
}
