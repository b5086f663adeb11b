/*
 * Supplies a designer category name by looking up a resource key through the shared
 * ResourceManager, falling back to fixed text when none has been initialized.
 */
using System.ComponentModel;
using Microsoft.VisualBasic.CompilerServices;

namespace TORTERIO.Localization.Attributes
{
    public class LocalizedCategoryAttribute : CategoryAttribute
    {
        private string m_ResourceKey;
        private string m_Fallback;

        public LocalizedCategoryAttribute(string resourceKey, string fallback) : base(resourceKey)
        {
            this.m_ResourceKey = resourceKey;
            this.m_Fallback = fallback;
        }

        protected override string GetLocalizedString(string value)
        {
            // The value argument is ignored, and the key from the constructor is always the one
            // looked up.
            if (ResourceManager.Instance != null) return Conversions.ToString(ResourceManager.Instance.GetResource(m_ResourceKey));
            return m_Fallback;
        }
    }
}
