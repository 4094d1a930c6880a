/*
 * Keeps three internal static values, an integer id and two shop strings, which the static
 * constructor sets together once.
 */
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.FileIO;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows;
using static System.Net.Mime.MediaTypeNames;

namespace Ixsato
{
    public static class LicenceFields
    {
        internal static int AppId;
        internal static string ShopURL;
        internal static string ShopText;
        /// <summary>
        /// Runs once before the first access to any field, so readers never see these fields
        /// unassigned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static LicenceFields()
        {
            AppId = 147;
            ShopURL = "Your shop url";
            ShopText = "Like Publisher4VLT";
        }
    }
}
