/*
 * Required-field validation whose error text is looked up in the shared ResourceManager by the
 * ErrorMessage key, with the Fallback property used when no manager exists.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using Microsoft.VisualBasic.CompilerServices;

namespace TORTERIO.Localization.Attributes
{
    public class LocalizedRequiredAttribute : RequiredAttribute
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Fallback;
        public LocalizedRequiredAttribute() : base()
        {
        }

        public string Fallback
        {
            get
            {
                return _Fallback;
            }
            set
            {
                _Fallback = value;
            }
        }
        public override string FormatErrorMessage(string name)
        {
            // The name argument is ignored, so localized text cannot mention the field unless the
            // resource value already contains it.
            if (ResourceManager.Instance != null) return Conversions.ToString(ResourceManager.Instance.GetResource(ErrorMessage));
            return Fallback;
        }
    }
}
