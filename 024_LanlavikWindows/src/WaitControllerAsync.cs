using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Lanlavik.Windows
{
  /// <summary>
  /// Runs a piece of work away from the screen's thread: <see cref="Work"/> is raised on a worker thread with the
  /// parameters given to <see cref="Start"/>, then <see cref="IsFinished"/> on the thread that started it, with the
  /// result and whether the work was cancelled (by the handler or through <see cref="IsCanceled"/>).
  /// </summary>
  public class WaitControllerAsync<T> : IWaitControllerAsync where T : WaitControllerParams<T>
  {
    public event EventHandler<WaitWorkEventArgs<T>> Work;

    public event EventHandler<WaitFinishedEventArgs> IsFinished;

    /// <summary>
    /// True from <see cref="Start"/> until <see cref="IsFinished"/> is raised.
    /// </summary>
    public bool IsActive { get; private set; }

    /// <summary>
    /// Set to ask the running work to stop; the finished event then reports it as cancelled.
    /// </summary>
    public bool IsCanceled { get; set; }

    /// <summary>
    /// Starts the work; refused while a work is still running.
    /// </summary>
    public void Start(T param)
    {
      if (IsActive)
      {
        throw new InvalidOperationException("The work is already running.");
      }
      IsActive = true;
      IsCanceled = false;
      Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
      var args = new WaitWorkEventArgs<T>(param);
      Task.Run(() => Work?.Invoke(this, args)).ContinueWith(t => dispatcher.BeginInvoke(new Action(() =>
      {
        IsActive = false;
        if (t.IsFaulted)
        {
          // The work's failure is raised again on the starting thread, where the application handles it.
          System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(t.Exception.GetBaseException()).Throw();
        }
        IsFinished?.Invoke(this, new WaitFinishedEventArgs(args.Result, args.Cancel || IsCanceled));
      })));
    }
  }
}
