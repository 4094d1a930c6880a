namespace Ixsato.OfficePublisher.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OfficePublisher.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}.{1} Ошибка при закрытии приложения Excel: {2}.
        /// </summary>
        internal static string ErrorClosingExcelApplication {
            get {
                return ResourceManager.GetString("ErrorClosingExcelApplication", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}.{1} Ошибка при закрытии WorkBook Excel: {2}.
        /// </summary>
        internal static string ErrorClosingExcelWorkBook {
            get {
                return ResourceManager.GetString("ErrorClosingExcelWorkBook", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}.{1} Ошибка при закрытии приложения Word: {2}.
        /// </summary>
        internal static string ErrorClosingWordApplication {
            get {
                return ResourceManager.GetString("ErrorClosingWordApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}.{1} Ошибка при экспорте активного листа Excel в Pdf: {2}.
        /// </summary>
        internal static string ErrorExportingActiveSheetOfDocumentToPdf {
            get {
                return ResourceManager.GetString("ErrorExportingActiveSheetOfDocumentToPdf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при экспорте в .PDF из документа Excel: {0}.
        /// </summary>
        internal static string ErrorExportingActiveSheetOfDocumentToPdfBySource {
            get {
                return ResourceManager.GetString("ErrorExportingActiveSheetOfDocumentToPdfBySource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}.{1} Ошибка при экспорте документа в PDF: {2}.
        /// </summary>
        internal static string ErrorExportingDocumentToPdf {
            get {
                return ResourceManager.GetString("ErrorExportingDocumentToPdf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при экспорте в .PDF из документа: {0}.
        /// </summary>
        internal static string ErrorExportingPdfBySource {
            get {
                return ResourceManager.GetString("ErrorExportingPdfBySource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}.{1} Ошибка при получении ссылки на приложение Excel: {2}.
        /// </summary>
        internal static string ErrorGettingExcelApplication {
            get {
                return ResourceManager.GetString("ErrorGettingExcelApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}.{1} Ошибка при получении ссылки на приложение Word: {2}.
        /// </summary>
        internal static string ErrorGettingWordApplication {
            get {
                return ResourceManager.GetString("ErrorGettingWordApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}.{1} Ошибка при открытии исходного Excel: {2}: {3}.
        /// </summary>
        internal static string ErrorOpeningSourceExcelSheet {
            get {
                return ResourceManager.GetString("ErrorOpeningSourceExcelSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}.{1} Ошибка при открытии исходного документа Word: {2}: {3}.
        /// </summary>
        internal static string ErrorOpeningSourceWordDocument {
            get {
                return ResourceManager.GetString("ErrorOpeningSourceWordDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}.{1} Ошибка при получении экземпляра MsOfficePublisher: {2}.
        /// </summary>
        internal static string ErrorWhileGettingMsOfficePublisher {
            get {
                return ResourceManager.GetString("ErrorWhileGettingMsOfficePublisher", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Экземпляр объекта "Documents" NULL.
        /// </summary>
        internal static string InstanceOfObjectDocumentsIsNULL {
            get {
                return ResourceManager.GetString("InstanceOfObjectDocumentsIsNULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Экземпляр объекта "Workbooks" NULL.
        /// </summary>
        internal static string InstanceOfObjectWorkbooksIsNULL {
            get {
                return ResourceManager.GetString("InstanceOfObjectWorkbooksIsNULL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для расширения файлов {0} не реализован метод публикации в PDF..
        /// </summary>
        internal static string IsNotImplementedOfficePublisherForFileExtension {
            get {
                return ResourceManager.GetString("IsNotImplementedOfficePublisherForFileExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл записи не может быть пустым..
        /// </summary>
        internal static string PathCanNotBeEmptyForExcelPublishing {
            get {
                return ResourceManager.GetString("PathCanNotBeEmptyForExcelPublishing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Путь не может быть пустым для публикации Word.Document..
        /// </summary>
        internal static string PathCanNotBeEmptyForWordPublishing {
            get {
                return ResourceManager.GetString("PathCanNotBeEmptyForWordPublishing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}.{1} Ошибка в публикации из листа документа Excel в PDF: {2}.
        /// </summary>
        internal static string PdfPublishingErrorFromExcelSheet {
            get {
                return ResourceManager.GetString("PdfPublishingErrorFromExcelSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на {0}.{1} Ошибка в публикации документа Word в PDF{2}.
        /// </summary>
        internal static string PdfPublishingErrorFromWordsDocument {
            get {
                return ResourceManager.GetString("PdfPublishingErrorFromWordsDocument", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно получить объект MsOfficePublisher для файла {0}.
        /// </summary>
        internal static string UnableToGetMsOfficePublisherForFile {
            get {
                return ResourceManager.GetString("UnableToGetMsOfficePublisherForFile", resourceCulture);
            }
        }
    }
}
