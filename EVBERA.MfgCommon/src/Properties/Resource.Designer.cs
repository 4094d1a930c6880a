namespace EVBERA.MfgCommon.Properties
{
    /// <summary>
    /// Strongly typed access to Resource.resx (the About form's texts).
    /// </summary>
    internal class Resource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("EVBERA.MfgCommon.Properties.Resource", typeof(Resource).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>Form title: "About".</summary>
        internal static string About_Text_1 => ResourceManager.GetString("About_Text_1", Culture);

        /// <summary>"{0} {1}" line: label and value.</summary>
        internal static string About_Text_2 => ResourceManager.GetString("About_Text_2", Culture);

        /// <summary>Indented "{0} TAB {1}" line.</summary>
        internal static string About_Text_3 => ResourceManager.GetString("About_Text_3", Culture);

        /// <summary>Indented "{0} TAB {1}", the last line.</summary>
        internal static string About_Text_5 => ResourceManager.GetString("About_Text_5", Culture);
    }
}
