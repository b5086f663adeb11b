/*
 * Range validation whose error text comes from the shared ResourceManager, using the ErrorMessage
 * property as the resource key. The three constructors forward their bounds to RangeAttribute
 * unchanged, so validation itself is the base behaviour and only the message differs.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using Microsoft.VisualBasic.CompilerServices;

namespace TORTERIO.Localization.Attributes
{
    public class LocalizedRangeAttribute : RangeAttribute
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _Fallback;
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

        public LocalizedRangeAttribute(int minimum, int maximim) : base(minimum, maximim)
        {
        }

        public LocalizedRangeAttribute(double minimum, double maximim) : base(minimum, maximim)
        {
        }

        public LocalizedRangeAttribute(System.Type type, string minimum, string maximim) : base(type, minimum, maximim)
        {
        }

        public override string FormatErrorMessage(string name)
        {
            // The field name is never inserted into the text. Without a manager, the unformatted
            // Fallback property is returned, which is null unless it was set.
            if (ResourceManager.Instance != null) return Conversions.ToString(ResourceManager.Instance.GetResource(ErrorMessage));
            return Fallback;
        }
    }
}
