/*
 * Stores event handlers per WeakEvent. Handlers are added and removed against a weak event, and
 * GetHandlers fills a caller-supplied list for a given event and sender. That list is passed by
 * ref, so the by-reference design rule is suppressed for it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
namespace Lanlavik.ComponentModel
{
    public interface IHandlersRepository
    {
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "AddHandler")]
        void AddHandler(WeakEvent weakEvent, Delegate handler);
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "RemoveHandler")]
        void RemoveHandler(WeakEvent weakEvent, Delegate handler);
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#")]
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "3#")]
        void GetHandlers(WeakEvent weakEvent, object sender, ref List<Delegate> result);
    }
}
