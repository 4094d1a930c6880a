using System.Collections.Generic;

namespace Ixsato.OfficePublisher
{
    /// <summary>
    /// Параметры для публикации в PDF
    /// </summary>
    public class PdfOptions
    {
        /// <summary>
        /// Параметры для публикации в PDF
        /// </summary>
        /// <param name="sourceFullFileName">Полнок имя исходного файла для публикации</param>
        /// <param name="targetFullFileNames">Перечень имен файла публикации</param>
        /// <param name="onlyActiveSheets">Публиковать только активные листы</param>
        public PdfOptions(string sourceFullFileName, List<string> targetFullFileNames, bool onlyActiveSheets = false)
        {
            // Values are stored as given; null or empty paths are found only during export.
            SourceFullFileName = sourceFullFileName;
            // The list is kept by reference, so later changes by the caller are seen at publish
            // time.
            TargetFullFileNames = targetFullFileNames;
            // Used only by the Excel publisher; Word always exports the whole document.
            OnlyActiveSheets = onlyActiveSheets;
        }

        /// <summary>
        /// Полнок имя исходного файла для публикации
        /// </summary>
        public string SourceFullFileName { get; set; }

        /// <summary>
        /// Перечень имен файла публикации
        /// </summary>
        public List<string> TargetFullFileNames { get; set; }

        /// <summary>
        /// Публиковать только активные листы
        /// </summary>
        public bool OnlyActiveSheets { get; set; }
    }
}
