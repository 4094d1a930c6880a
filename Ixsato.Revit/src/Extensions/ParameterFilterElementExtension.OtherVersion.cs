namespace Ixsato.Revit.Extensions
{
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Autodesk.Revit.DB;

    public static class ParameterFilterElementExtension
    {

        #region Methods

        /// <summary>
        /// Duplicates the given parameter filter element.
        /// </summary>
        /// <param name="templateFilter">The template filter element to be copied.</param>
        /// <returns>A copy of the parameter filter element with the name copy and a serial number</returns>
        public static ParameterFilterElement Duplicate(this ParameterFilterElement templateFilter)
        {
            ParameterFilterElement newFilter;
            // Categories are read up front so the copy filters the same categories as the
            // template.
            var templateCategoryIds = templateFilter.GetCategories();

            // Create a copy name by appending "copy" to the name.
            var newName = templateFilter.Name + ParameterFilterElementExtensionResources.CopySuffix;

            // Check to see if newName already exists, adding a digit onto the name until that name doesn't exist.
            var escapedText = Regex.Escape(newName);
            // Matches the copy name alone or followed by digits only, so the template name plus
            // the suffix and a number counts as a match but other extra text does not.
            var pattern =  "^" + escapedText + "(?<number>[\\d]*)$";
            var existingMatches = new FilteredElementCollector(templateFilter.Document)
                .OfClass(typeof(ParameterFilterElement))
                .Select(e =>
                {
                    if (!Regex.Match(e.Name, pattern).Success)
                    {
                        return new int?();
                    }

                    // The match is evaluated a second time here to read the number group.
                    var capture = Regex.Match(e.Name, pattern).Groups["number"];

                    // A bare copy name counts as 0, so the next copy gets suffix 1; for example,
                    // existing numbers 0 and 3 give a new name ending in 4.
                    return capture != null && capture.Value.Length > 0 ? new int?(int.Parse(capture.Value, CultureInfo.InvariantCulture)) : new int?(0);
                })
                .Where(@int => @int.HasValue)
                .Select(@int => @int.Value);

            // When nothing matches, the plain copy name is used with no number.
            if (existingMatches.Any())
            {
                // One more than the highest number in use, so gaps are never filled and the name
                // does not clash with any matched name.
                newName = string.Format("{0}{1}", newName, existingMatches.Max() + 1);
            }

            var templateElementFilter = templateFilter.GetElementFilter();

            // A template without rules is copied with only its categories, because a rule filter
            // is passed only when one exists.
            if (templateElementFilter == null)
            {
                newFilter = ParameterFilterElement.Create(templateFilter.Document, newName, templateCategoryIds);
            }
            else
            {
                newFilter = ParameterFilterElement.Create(templateFilter.Document, newName, templateCategoryIds, templateElementFilter);

            }

            return newFilter;
        }

        #endregion
    }
}
