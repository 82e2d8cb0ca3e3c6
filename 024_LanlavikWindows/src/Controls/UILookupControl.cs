/*
 * Finds its lookup manager by delegation. The explicit ILookupManagerProvider.Manager getter asks
 * ExtendedVisualTreeHelper for a parent that implements the same interface and returns that
 * parent's manager, throwing when no such parent is found.
 */
using System;
using System.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Managers;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// An UIControl that uses a LookupManager.
    /// </summary>
    public abstract class UILookupControl : UIControl, ILookupManagerProvider
    {
        #region ILookupManagerProvider Members

        LookupManagerBase ILookupManagerProvider.Manager
        {
            get
            {
                // The search runs on every read and nothing is cached, so the result follows
                // whichever parent holds the control at the time of the call.
                ILookupManagerProvider parent = ExtendedVisualTreeHelper.GetParentByType(typeof(ILookupManagerProvider), this) as ILookupManagerProvider;
                if (parent != null)
                {
                    return parent.Manager;
                }
                else
                {
                    throw new InvalidOperationException("We should be able to find a parent that can provide a LookupManager !");
                }
            }
        }

        #endregion
    }
}
