using System;
using System.ComponentModel;

using Ixsato.Core.Listening;

namespace Ixsato.Core.ObjectModels.Rollback;

/// <summary>
///   Interface defining behavior of a CRollBackTransaction
/// </summary>
public interface ITransaction : IListenable<ITransaction>, INotifyPropertyChanged, IDisposable
{
  /// <summary>
  /// Rollbacks this instance.
  /// </summary>
  void Rollback();

  /// <summary>
  /// Commits this instance.
  /// </summary>
  void Commit();
}
