namespace Ixsato.Revit.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("Ixsato.Revit.Properties.Resources", typeof(Resources).Assembly);

        internal static global::System.Globalization.CultureInfo Culture {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        /// <summary>
        ///   Looks up a localized string similar to The family '{0}' was not found.
        /// </summary>
        internal static string FamilyNotFoundException => ResourceManager.GetString("FamilyNotFoundException", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The type '{1}' of the family '{0}' was not found.
        /// </summary>
        internal static string FamilySymbolNotFoundException => ResourceManager.GetString("FamilySymbolNotFoundException", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The graphics style '{0}' was not found.
        /// </summary>
        internal static string GraphicsStyleNotFoundException => ResourceManager.GetString("GraphicsStyleNotFoundException", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The tag type '{1}' of the family '{0}' was not found.
        /// </summary>
        internal static string IndependantTagNotFoundException => ResourceManager.GetString("IndependantTagNotFoundException", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The schema GUID is not a valid GUID.
        /// </summary>
        internal static string InvalidSchemaGuidException => ResourceManager.GetString("InvalidSchemaGuidException", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The schema name is empty.
        /// </summary>
        internal static string InvalidSchemaNameException => ResourceManager.GetString("InvalidSchemaNameException", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The class '{0}' has no JSonEntityElementAttribute.
        /// </summary>
        internal static string JSonEntityElementAttributeNotFoundException => ResourceManager.GetString("JSonEntityElementAttributeNotFoundException", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The element {0} '{1}' has no parameter '{2}'.
        /// </summary>
        internal static string ParameterNotFoundException => ResourceManager.GetString("ParameterNotFoundException", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The parameter '{2}' of the element {0} '{1}' could not be set.
        /// </summary>
        internal static string SetParameterErrorException => ResourceManager.GetString("SetParameterErrorException", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The updater was not found.
        /// </summary>
        internal static string RevitUpdateNotFoundException => ResourceManager.GetString("RevitUpdateNotFoundException", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The updater is already assigned.
        /// </summary>
        internal static string RevitUpdaterIsAlreadyAssignedException => ResourceManager.GetString("RevitUpdaterIsAlreadyAssignedException", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The view '{0}' of the type {1} was not found.
        /// </summary>
        internal static string ViewNotFoundException => ResourceManager.GetString("ViewNotFoundException", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The view family type '{0}' of the view family {1} was not found.
        /// </summary>
        internal static string ViewFamilyTypeNotFoundException => ResourceManager.GetString("ViewFamilyTypeNotFoundException", resourceCulture);

        /// <summary>
        ///   Looks up a localized string similar to The link type '{1}' is not a child of the link type '{0}'.
        /// </summary>
        internal static string RevitLinkTypeIsNotChild => ResourceManager.GetString("RevitLinkTypeIsNotChild", resourceCulture);
    }
}
