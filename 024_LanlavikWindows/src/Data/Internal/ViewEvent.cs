/*
 * A weak event raised by views that limits what its handlers may belong to: a static method, an
 * IHandlersRepository or a FrameworkElement, as the TargetTypeViewEvent value given at
 * construction allows. Handlers whose target is a FrameworkElement go into that element's
 * FrameworkElementHandlersRepository rather than the base repository. Each invocation is wrapped
 * with trace calls. For event args that implement IBusinessResultContext, a business result
 * session is opened before the handlers run and closed after.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Data.PropertyDescription;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik.Windows.Data.Internal
{
    public  class ViewEvent<TEventArgs> : WeakEvent<TEventArgs>
               where TEventArgs : WeakEventArgs
    {
        /// <summary>
        /// The accepted target kinds, which CheckTarget tests through containsTarget.
        /// </summary>
        private TargetTypeViewEvent _targetTypeAccepted;
        internal ViewEvent(Lanlavik.ComponentModel.RoutingStrategy routingStrategy,TargetTypeViewEvent targetTypeViewEvent, Type ownerType, string name)
            : base(routingStrategy, ownerType, name)
        {
            _targetTypeAccepted = targetTypeViewEvent;
        }
        internal ViewEvent(Lanlavik.ComponentModel.RoutingStrategy routingStrategy, TargetTypeViewEvent targetTypeViewEvent, object  owner, string name)
            : base(routingStrategy, owner, name)
        {
            _targetTypeAccepted = targetTypeViewEvent;
        }


        protected override void CheckTarget(EventHandler<TEventArgs> handler)
        {
            base.CheckTarget(handler);
            // A null Target means a static method. The IHandlersRepository test comes before the
            // FrameworkElement test, and targets of any other type pass this check untouched.
            if (handler.Target == null)
                containsTarget(TargetTypeViewEvent.EventStatic);
            else if (handler.Target is IHandlersRepository)
                containsTarget(TargetTypeViewEvent.InstanceView);
            else if (handler.Target is FrameworkElement)
                containsTarget(TargetTypeViewEvent.FrameworkElement);
        }
        /// <summary>
        /// When the owner is an InputPropertyDescriptorBase, the message names the event as
        /// OwnerType.NameProperty.EventName. For example, owner type Shop.Customer, Name "Age" and
        /// event "Changed" give "Shop.Customer.AgeProperty.Changed".
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        protected override string GetMessageForExceptionOfUsingLambdaExpression(EventHandler<TEventArgs> handler)
        {
            InputPropertyDescriptorBase propertyDescriptorBase = Owner as InputPropertyDescriptorBase;
            if (propertyDescriptorBase == null)
                return base.GetMessageForExceptionOfUsingLambdaExpression(handler);

            var t = handler.Method.DeclaringType;
            // If the handler method's type is nested, the enclosing type is the one reported.
            t = t.DeclaringType == null ? t : t.DeclaringType;
            return string.Format(CultureInfo.CurrentCulture, "The event '{0}.{1}.{2}' wired to type '{3}' manipulates a lambda expression. Please implement a standard method for the event handler.",
                                propertyDescriptorBase.OwnerType.ToString(), propertyDescriptorBase.Name + "Property", this.Name, t.FullName);
        }
        void containsTarget(TargetTypeViewEvent targetTypeViewEvent)
        {
            // Acceptance is a substring test on the enum texts: the handler's kind is allowed when
            // its name appears in the string form of the accepted value.
            if (!_targetTypeAccepted.ToString().Contains(targetTypeViewEvent.ToString()))
                throw new ArgumentException(
                                string.Format(CultureInfo.CurrentCulture, "The handler target is an {0} that can not be used for this {1}", targetTypeViewEvent.ToString(), typeof(ViewEvent<TEventArgs>).FullName));
        }
        /// <summary>
        /// Reuses the repository already attached to a FrameworkElement target, or creates and
        /// attaches one, so all handlers of that element share one repository.
        /// </summary>
        protected override IHandlersRepository ProvideHandlersRepository(EventHandler<TEventArgs> handler)
        {
            var frameworkElement = handler.Target as FrameworkElement;
            if (frameworkElement == null)
                return base.ProvideHandlersRepository(handler);
            var handlerRepository =  FrameworkElementHandlersRepository.GetHandlersRepository(frameworkElement);
            if (handlerRepository == null)
            {
                handlerRepository = new FrameworkElementHandlersRepository(frameworkElement);
                FrameworkElementHandlersRepository.SetHandlersRepository(frameworkElement, handlerRepository);
            }
            return handlerRepository;
        }
        protected internal override void Invoke_CallsBegin(object sender, WeakEventArgs e, List<Delegate> handlers)
        {
  
            // The hooks nest. At the start of the calls the base runs first, then the trace, then
            // the business session opens; the end hook undoes these in reverse order.
            base.Invoke_CallsBegin(sender, e, handlers);
            TraceData.EventInvoke_CallsBegin(this, sender, e, handlers);
            IBusinessResultContext businessResultContext = e as IBusinessResultContext;
            if (businessResultContext != null)
                BusinessResultSession.BeginBusinessResultSession(businessResultContext);
        }
        protected internal override void Invoke_CallsEnd(object sender, WeakEventArgs e, List<Delegate> handlers)
        {
            IBusinessResultContext businessResultContext = e as IBusinessResultContext;
            if (businessResultContext != null)
                BusinessResultSession.EndBusinessResultSession(businessResultContext);
            TraceData.EventInvoke_CallsEnd(this, sender, e, handlers);
            base.Invoke_CallsEnd(sender, e, handlers);
        }
        protected internal override void Invoke_CallBegin(object sender, WeakEventArgs e, Delegate handler)
        {
            // The per-handler hooks trace before the base call, at both begin and end.
            TraceData.EventInvoke_CallBegin(this, sender, e, handler);
            base.Invoke_CallBegin(sender, e, handler);
        }
        protected internal override void Invoke_CallEnd(object sender, WeakEventArgs e, Delegate handler)
        {
            TraceData.EventInvoke_CallEnd(this, sender, e, handler);
            base.Invoke_CallEnd(sender, e, handler);
        }
    }
}
