namespace Ixsato.Core.Helpers;

/// <summary>
///   BindingHelper class provides helper methods for data binding in Windows Presentation Foundation
///   (WPF).
/// </summary>
public static class BindingHelper
{
  #region Public Fields

  /// <summary>
  ///   Represents the name of an indexer property in the Binding Helper class.
  /// </summary>
  public const string INDEXER_NAME = "Item[]";

  #endregion Public Fields
}
