using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;

namespace Lanlavik.Windows
{
  /// <summary>
  /// Représente les arguments de l'événement <see cref="WaitControllerAsync{T}.IsFinished"/>.
  /// </summary>
  public class WaitFinishedEventArgs : EventArgs
  {
    private readonly BusinessResult _result;
    /// <summary>
    /// Fixed at construction. It tells a finished run apart from a cancelled one, whatever Result
    /// holds.
    /// </summary>
    private readonly bool _isCanceled;

    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="WaitFinishedEventArgs"/>.
    /// </summary>
    public WaitFinishedEventArgs(BusinessResult result, bool isCanceled)
    {
      _result = result;
      _isCanceled = isCanceled;
    }

    /// <summary>
    /// Obtient le résultat du traitement.
    /// </summary>
    public BusinessResult Result
    {
      get { return _result; }
    }
    /// <summary>
    /// Obtient la valeur indiquant si l'action est demandée par l'utilisateur.
    /// </summary>
    public bool IsCanceled
    {
      get { return _isCanceled; }
    }
  }

  /// <summary>
  /// Représente les arguments de l'événement <see cref="WaitControllerAsync{T}.Work"/>.
  /// </summary>
  public class WaitWorkEventArgs<T> : EventArgs where T : WaitControllerParams<T>
  {
    /// <summary>
    /// Stays null unless a Work handler sets it.
    /// </summary>
    private BusinessResult _result;
    /// <summary>
    /// A Work handler sets this to true to report that the work was cancelled.
    /// </summary>
    private bool _cancel;
    private T _param;

    /// <summary>
    /// Initialise une nouvelle instance de la classe <see cref="WaitWorkEventArgs{T}"/>.
    /// </summary>
    public WaitWorkEventArgs(T param)
    {
      _param = param;
    }

    /// <summary>
    /// Obtient le résultat du traitement.
    /// </summary>
    public BusinessResult Result
    {
      get { return _result; }
      set { _result = value; }
    }

    /// <summary>
    /// Obtient ou définit la valeur indiquant si l'action est demandée par l'utilisateur.
    /// </summary>
    public bool Cancel
    {
      get { return _cancel; }
      set { _cancel = value; }
    }

    public T Param
    {
      get { return _param; }
      // Only code in this assembly can swap the parameters once the arguments exist.
      internal set { _param = value; }
    }
  }

  /// <summary>
  /// Représente la classe de base des paramètres du controlleur <see cref="WaitControllerAsync{T}"/>.
  /// </summary>
  public class WaitControllerParams<TSelf> where TSelf : WaitControllerParams<TSelf>
  {
    public WaitControllerParams(WaitControllerAsync<TSelf> controller)
    {
      // Each parameter set is bound to one controller for its whole lifetime.
      Controller = controller;
    }

    public WaitControllerAsync<TSelf> Controller { get; private set; }
  }

  /// <summary>
  /// Représente les arguments de l'événement <see cref="WaitControllerAsync{T}.IsIntranetConnected"/>.
  /// </summary>
  public class IsIntranetConnectedEventArgs : EventArgs
  {
    /// <summary>
    /// Obtient ou définit la valeur indiquant si une connexion à l'intranet est établie.
    /// </summary>
    public bool IsConnected { get; set; }
  }
}
