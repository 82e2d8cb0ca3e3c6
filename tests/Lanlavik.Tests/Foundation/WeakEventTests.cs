using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Xunit;

namespace Lanlavik.Tests.Foundation
{
    public class WeakEventTests
    {
        [Fact]
        public void RemovingOneProvidedHandlerKeepsTheOthers()
        {
            var weakEvent = new ProvidingEvent();
            var first = new Listener();
            var second = new Listener();
            WeakEventHelper.Add(ref weakEvent, new EventHandler<WeakEventArgs>(first.OnRaised));
            WeakEventHelper.Add(ref weakEvent, new EventHandler<WeakEventArgs>(second.OnRaised));

            WeakEventHelper.Remove(ref weakEvent, new EventHandler<WeakEventArgs>(first.OnRaised));
            WeakEventHelper.Invoke(ref weakEvent, this, new WeakEventArgs());

            Assert.Equal(0, first.Calls);
            Assert.Equal(1, second.Calls);
        }

        private sealed class ProvidingEvent : WeakEvent<WeakEventArgs>
        {
            public ProvidingEvent()
                : base(RoutingStrategy.Bubble)
            {
            }

            protected override IHandlersRepository ProvideHandlersRepository(EventHandler<WeakEventArgs> handler)
            {
                return ((Listener)handler.Target).Repository;
            }
        }

        private sealed class Listener
        {
            public readonly Repository Repository = new Repository();
            public int Calls;

            public void OnRaised(object sender, WeakEventArgs e)
            {
                Calls++;
            }
        }

        private sealed class Repository : IHandlersRepository
        {
            private readonly List<Delegate> _handlers = new List<Delegate>();

            public void AddHandler(WeakEvent weakEvent, Delegate handler)
            {
                _handlers.Add(handler);
            }

            public void RemoveHandler(WeakEvent weakEvent, Delegate handler)
            {
                _handlers.Remove(handler);
            }

            public void GetHandlers(WeakEvent weakEvent, object sender, ref List<Delegate> result)
            {
                result.AddRange(_handlers);
            }
        }
    }
}
