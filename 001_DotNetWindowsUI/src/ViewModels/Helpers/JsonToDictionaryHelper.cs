using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace DotNet_Windows_UI.ViewModes.Helpers
{
    /// <summary>
    /// Reads a flat JSON object, such as a log item, into a dictionary of its keys and values.
    /// </summary>
    public static class JsonToDictionaryHelper
    {
        /// <summary>
        /// A string value is taken as it is; any other value as its JSON text. Text that is not a
        /// JSON object throws.
        /// </summary>
        public static Dictionary<string, string> ToDictionary(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return document.RootElement.EnumerateObject().ToDictionary(
                    property => property.Name,
                    property => property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString() : property.Value.GetRawText());
            }
        }
    }
}
