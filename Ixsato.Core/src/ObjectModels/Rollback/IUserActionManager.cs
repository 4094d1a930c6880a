using System;

namespace Ixsato.Core.ObjectModels.Rollback;

/// <summary>
///   Interface defining behavior of an user manager for undo/redo
/// </summary>
public interface IUserActionManager
{
  /// <summary>
  ///   dos the specified manager. A demonstrationo of how to use :
  ///   var b = new Button();
  ///   b.Click += delegate
  ///   {
  ///   var img = new System.Windows.Controls.Image();
  ///   manager.Do("Do Something", () =>
  ///   b.Content = img,
  ///   () =>
  ///   b.Content = null);
  ///   };
  /// </summary>
  /// <param name="name">The name.</param>
  /// <param name="do"> The do.</param>
  /// <param name="reverse"> The reverse.</param>
  void Do(string name, Action @do, Action reverse);

  /// <summary>
  /// Does the specified reversible.
  /// </summary>
  /// <param name="reversible">The reversible.</param>
  void Do(IReversible? reversible);
}
