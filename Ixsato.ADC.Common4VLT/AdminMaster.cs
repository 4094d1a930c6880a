using System;
using System.Reflection;
using System.Text;

namespace Ixsato.ADC.Common4VLT
{
    /// <summary>
    /// Common helpers of the Vault add-ins: exception messages that name where the failure happened.
    /// </summary>
    public static class AdminMaster
    {
        /// <summary>
        /// "Type/Method: message" for the exception and each inner exception, one per line; the optional
        /// text comes after the location.
        /// </summary>
        public static string GetExceptionMessage(Exception ex, string text, MethodBase method)
        {
            var sb = new StringBuilder();
            if (method != null)
            {
                sb.Append(method.DeclaringType != null ? $"{method.DeclaringType.Name}/{method.Name}: " : $"{method.Name}: ");
            }
            if (!string.IsNullOrEmpty(text))
            {
                sb.Append(text).Append(' ');
            }
            sb.Append(ex.GetExceptionMessage());
            return sb.ToString();
        }

        /// <summary>The message of the exception followed by those of its inner exceptions, one per line.</summary>
        public static string GetExceptionMessage(this Exception ex)
        {
            if (ex == null) return string.Empty;
            var sb = new StringBuilder(ex.Message);
            for (var inner = ex.InnerException; inner != null; inner = inner.InnerException)
            {
                if (!ex.Message.Contains(inner.Message))
                {
                    sb.AppendLine().Append(inner.Message);
                }
            }
            return sb.ToString();
        }
    }
}
