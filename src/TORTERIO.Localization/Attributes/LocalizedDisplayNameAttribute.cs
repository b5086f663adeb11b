/*
 * Gives a property a display name read by resource key from the shared ResourceManager, or fixed
 * fallback text when no manager has been initialized.
 */
using System.ComponentModel;
using Microsoft.VisualBasic.CompilerServices;

namespace TORTERIO.Localization.Attributes
{
    public class LocalizedDisplayNameAttribute : DisplayNameAttribute
    {
        private string m_ResourceKey;
        private string m_Fallback;

        /// <summary>
        /// The base value passed in is ignored, because the lookup always uses the stored key,
        /// which is also the base display name.
        /// </summary>
        public override string DisplayName => GetLocalizedString(base.DisplayName);

        public LocalizedDisplayNameAttribute(string resourceKey, string fallback) : base(resourceKey)
        {
            this.m_ResourceKey = resourceKey;
            this.m_Fallback = fallback;
        }

        protected string GetLocalizedString(string value)
        {
            if (ResourceManager.Instance != null) return Conversions.ToString(ResourceManager.Instance.GetResource(m_ResourceKey));
            return m_Fallback;
        }
    }
}
