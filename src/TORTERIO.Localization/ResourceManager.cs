/*
 * Holds the current and fallback languages plus a data provider, and exposes one process-wide
 * instance through Initialize and Instance, which the localization attributes read. Lookups are
 * delegated to the provider, which receives this manager to learn the languages.
 */
using Microsoft.VisualBasic.CompilerServices;

namespace TORTERIO.Localization
{
    public class ResourceManager
    {
        public const string DefaultLanguage = "de-AT";
        protected static ResourceManager m_Instance;
        private string m_FallbackLanguage = DefaultLanguage;
        private string m_Language = DefaultLanguage;
        private DataProviderBase m_Dataprovider;

        public static ResourceManager Instance => m_Instance;

        public object RootLanguage => DefaultLanguage;

        public object FallBackLanguage => m_FallbackLanguage;

        public object Language => m_Language;

        public DataProviderBase DataProvider => m_Dataprovider;

        public ResourceManager(DataProviderBase dataprovider, string language, string fallbackLanguage)
        {
            m_Dataprovider = dataprovider;
            // An empty or null language becomes DefaultLanguage, because VB string comparison
            // treats null as empty. The fallback language follows the same rule.
            m_Language = Operators.CompareString(language, string.Empty, false) != 0 ? language : DefaultLanguage;
            m_FallbackLanguage = Operators.CompareString(fallbackLanguage, string.Empty, false) != 0 ? fallbackLanguage : DefaultLanguage;
        }

        public static void Initialize(DataProviderBase dataprovider, string language, string fallbackLanguage)
        {
            // Each call replaces the shared instance. Until the first call, the attributes return
            // their fallback text.
            m_Instance = new ResourceManager(dataprovider, language, fallbackLanguage);
        }

        public object GetResource(string resourceKey, params string[] @params)
        {
            // Without a provider, every lookup yields null.
            if (m_Dataprovider != null) return m_Dataprovider.GetResource(this, resourceKey, @params);
            return null;
        }
    }
}
