/*
 * Event data carrying an item entity and a navigation entity; the derived type adds a settable
 * IsMatch flag.
 */
using System;

namespace Lanlavik.Windows.Data
{
    public class NavigationEventArgs<TItemEntity, TNavigationEntity> : EventArgs
    {
        public TItemEntity ItemEntity { get; set; }
        public TNavigationEntity NavigationEntity { get; set; }
    }
    public class MatchNavigationEventArgs<TItemEntity, TNavigationEntity> : NavigationEventArgs<TItemEntity, TNavigationEntity>
    {
        public bool IsMatch { get; set; }
    }
}
