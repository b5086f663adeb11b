/*
 * Resolves resource keys from a JSON file loaded once into a DataTable, whose rows carry
 * ResourceKey, resourceLanguage and ResourceValue columns. ResourceManager calls GetResource and
 * passes itself, so the lookup can use its current and fallback languages.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic.CompilerServices;
using Newtonsoft.Json;

namespace TORTERIO.Localization
{
    public class DataProviderJson : DataProviderBase
    {
        private string m_JsonFile;
        private DataTable m_Datatable;
        public string JsonFile => m_JsonFile;
        public DataTable Datatable => m_Datatable;

        public DataProviderJson() : base()
        {
        }

        public DataProviderJson(string jsonFile) : this()
        {
            m_JsonFile = jsonFile;
            InitializeJsonFile();
        }

        public override string GetResource(ResourceManager resourceManager, string resourceKey, params string[] @params)
        {
            string returnValue = null;

            // Loading is retried on every call while no table exists. With no file set, the table
            // stays null and the method returns null.
            if (m_Datatable == null)
                InitializeJsonFile();
            if (m_Datatable != null)
            {
                // Keeps rows for the exact key in either language and sorts current-language rows
                // first. With Language en-US and fallback de-AT, an en-US row wins, and otherwise
                // the de-AT row is used.
                var queryResults = from row in m_Datatable.AsEnumerable()
                                   where Operators.CompareString(row.Field<string>("ResourceKey"), resourceKey, false) == 0
                                         && (Conversions.ToBoolean(Operators.CompareObjectEqual(row.Field<string>("resourceLanguage"), resourceManager.Language, false))
                                             || Conversions.ToBoolean(Operators.CompareObjectEqual(row.Field<string>("resourceLanguage"), resourceManager.FallBackLanguage, false)))
                                   orderby Operators.ConditionalCompareObjectEqual(row.Field<string>("resourceLanguage"), resourceManager.Language, false) ? 0
                                                                                                                                                 : 1
                                   select row.Field<string>("ResourceValue");

                returnValue = queryResults.FirstOrDefault();
                // A missing or empty value yields the key itself, so unknown keys appear verbatim.
                if (string.IsNullOrEmpty(returnValue))
                    returnValue = resourceKey;
                // The string array fills placeholders in order, so the value "{0} items" with
                // params ["3"] becomes "3 items".
                if (@params?.Length > 0)
                    returnValue = string.Format(returnValue, @params);
            }
            return returnValue;
        }

        private void InitializeJsonFile()
        {
            if (JsonFile != null)
                m_Datatable = JsonConvert.DeserializeObject<DataTable>(File.ReadAllText(JsonFile, Encoding.UTF8));
        }
    }
}
