/*
 * Writes trace lines for weak-event dispatch and module command events through the shared
 * TraceHelper owned by Lanlavik.Data.Internal.TraceData. The static constructor registers text
 * formatters for WeakEvent, Delegate and List<Delegate>, which the ToDescription calls below use
 * to render those objects. Every entry method does nothing unless IsActive is true. Weak events
 * are traced at two levels: Started/Ended lines around the whole handler list
 * (CallsBegin/CallsEnd) and around each handler (CallBegin/CallEnd). Events owned by a command
 * property whose CanExecute trigger is automatic are skipped unless the
 * EnableWeakEventsForCommandAuto option is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows;

using Lanlavik.ComponentModel;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Diagnostics;
using Lanlavik.Windows.Data.PropertyDescription;



namespace Lanlavik.Windows.Data.Internal
{
   internal static class TraceData
   {
      /// <summary>
      /// The static constructor runs once, before the first use of any member, so the formatters
      /// are in place before any line is written.
      /// </summary>
      static TraceData()
      {
         // The WeakEvent formatter uses the owner's Name when the owner is an input property
         // descriptor, otherwise the helper's own description of the owner. With no owner, it
         // falls back to the short name of the owner type.
         TraceHelper.RegisterDescriptor(typeof(WeakEvent), delegate (object anObject, TraceHelper traceHelper)
         {
            WeakEvent weakEvent = (WeakEvent)anObject;

            if (weakEvent.Owner != null)
            {
               string description;
               IInputPropertyDescriptor inputPropertyDescriptor = weakEvent.Owner as IInputPropertyDescriptor;
               if (inputPropertyDescriptor != null)
                  description = inputPropertyDescriptor.Name;
               else
                  description = TraceHelper.ToDescription(weakEvent.Owner);

               string result = string.Format(CultureInfo.CurrentCulture, "{0}", description);
               return result;
            }

            Type propertyDescriptorType = weakEvent.OwnerType;
            // When the owner type is generic with at least two type arguments, the second one is
            // named instead; for an owner type Foo<A, B>, the text is B's short name.
            if (propertyDescriptorType.IsGenericType && propertyDescriptorType.GetGenericArguments().Length >= 2)
            {
               propertyDescriptorType = propertyDescriptorType.GetGenericArguments()[1];
            }

            string shortTypeName = string.Format(CultureInfo.CurrentCulture, "{0}", TraceHelper.ToShortTypeName(propertyDescriptorType));
            return shortTypeName;
         });
         // The Delegate formatter writes each entry of the invocation list as Target.Method,
         // separated by ", ".
         TraceHelper.RegisterDescriptor(typeof(Delegate), delegate (object anObject, TraceHelper traceHelper)
         {
            Delegate d = (Delegate)anObject;

            StringBuilder description = new StringBuilder();
            Delegate[] dInvocationList = d.GetInvocationList();
            foreach (Delegate d2 in dInvocationList)
            {
               if (description.Length > 0)
               {
                  description.Append(", ");
               }

               // A static method has a null Target, so its declaring type's name takes the place
               // of the target.
               description.Append(string.Format(CultureInfo.CurrentCulture, "{0}.{1}", TraceHelper.ToDescriptionWithContents(d2.Target ?? d2.Method.DeclaringType.Name), d2.Method.Name));
            }

            string result = description.ToString();
            return result;
         });
         // The List<Delegate> formatter reports how many delegates the list holds and how many
         // handlers they will call in total. For example, two delegates, one multicast with three
         // subscribers and one single, give counts of 2 and 4.
         TraceHelper.RegisterDescriptor(typeof(List<Delegate>), delegate (object anObject, TraceHelper traceHelper)
         {
            List<Delegate> handlers = (List<Delegate>)anObject;

            if (handlers.Count == 0)
            {
               return "0 event cablé";
            }

            int invocationListeCount = 0;
            foreach (Delegate handler in handlers)
            {
               invocationListeCount += handler.GetInvocationList().Length;
            }

            string result = string.Format(CultureInfo.CurrentCulture, "Potentiel, {0} event(s), {1} gestionnaire(s) a appeler", handlers.Count, invocationListeCount);
            return result;
         });
      }

      /// <summary>
      /// IsActive and TraceHelper both forward to the data-layer TraceData, so one switch and one
      /// helper serve both layers.
      /// </summary>
      internal static bool IsActive
      {
         get
         {
            return Lanlavik.Data.Internal.TraceData.IsActive;
         }
      }

      private static TraceHelper TraceHelper
      {
         get
         {
            return Lanlavik.Data.Internal.TraceData.TraceHelper;
         }
      }

      /// <summary>
      /// Null, empty or the literal "this" become an empty string, so no supplementary sender text
      /// is shown for them.
      /// </summary>
      private static string FilterOwnerDescriptionSup(string description)
      {
         string result = string.Empty;

         if (!string.IsNullOrEmpty(description) && description != "this")
         {
            result = description;
         }


         return result;
      }

      #region WeakEvent
      /// <summary>
      /// A line is written only when the weak event is null, meaning a raise found nothing wired.
      /// No Started/Ended mode is set, so it is a single standalone line.
      /// </summary>
      internal static void EventInvoke_IsNullEvent(WeakEvent weakEvent, object sender, string eventName)
      {
         if (IsActive)
         {
            if (weakEvent is null)
            {
               TraceParameter callParameter = new TraceParameter
               {
                  Sender = sender,
                  CallName = eventName,
                  CallType = CallType.WeakEvent,
                  Comments = "null (non cablé)"
               };
               TraceHelper.AppendLine(callParameter);
            }
         }
      }

      /// <summary>
      /// This overload adds the property descriptor's Name, filtered by FilterOwnerDescriptionSup,
      /// as the sender supplement; propertyDescriptor is dereferenced whenever the event is null.
      /// </summary>
      internal static void EventInvoke_IsNullEvent(WeakEvent weakEvent, object sender, IInputPropertyDescriptor propertyDescriptor, string eventName)
      {
         if (IsActive)
         {
            if (weakEvent is null)
            {
               TraceParameter callParameter = new TraceParameter
               {
                  Sender = sender,
                  SenderDescriptionSup = FilterOwnerDescriptionSup(propertyDescriptor.Name),
                  CallName = eventName,
                  CallType = CallType.WeakEvent,
                  Comments = "null (non cablé)"
               };
               TraceHelper.AppendLine(callParameter);
            }
         }
      }


      internal static void EventInvoke_CallsBegin(WeakEvent weakEvent, object sender, WeakEventArgs e, List<Delegate> handlers)
      {
         if (IsActive)
         {
            IViewCommandProperty property = weakEvent.Owner as IViewCommandProperty;
            // The line is skipped when the owner is a command property with an automatic trigger
            // and the option flag is not set. The mask test (Options & flag) != flag is true when
            // that bit is clear.
            if (property != null
                && property.CanExecuteTrigger == Input.CanExecuteTrigger.Automatic
                && (Input.TraceCommand.Options & Input.TraceCommandOptions.EnableWeakEventsForCommandAuto) != Input.TraceCommandOptions.EnableWeakEventsForCommandAuto)
            {
               return;
            }

            // The handler list is rendered by the List<Delegate> formatter registered in the
            // static constructor.
            string traceDelegates = string.Format(CultureInfo.InvariantCulture, "{0}", TraceHelper.ToDescription(handlers));
            TraceParameter callParameter = new TraceParameter
            {
               Mode = TraceAppendLineMode.Started,
               Sender = sender,
               SenderDescriptionSup = FilterOwnerDescriptionSup(GetOwnerDescription(weakEvent)),
               CallName = weakEvent.Name,
               CallType = CallType.WeakEvent,
               Comments = traceDelegates
            };
            TraceHelper.AppendLine(callParameter);
         }
      }

      /// <summary>
      /// This uses the same skip test as CallsBegin, so every Started line written for a list gets
      /// its Ended line.
      /// </summary>
      internal static void EventInvoke_CallsEnd(WeakEvent weakEvent, object sender, WeakEventArgs e, List<Delegate> handlers)
      {
         if (IsActive)
         {
            IViewCommandProperty property = weakEvent.Owner as IViewCommandProperty;
            if (property != null
                && property.CanExecuteTrigger == Input.CanExecuteTrigger.Automatic
                && (Input.TraceCommand.Options & Input.TraceCommandOptions.EnableWeakEventsForCommandAuto) != Input.TraceCommandOptions.EnableWeakEventsForCommandAuto)
            {
               return;
            }

            string traceDelegates = string.Format(CultureInfo.InvariantCulture, "{0}", TraceHelper.ToDescription(handlers));
            TraceParameter callParameter = new TraceParameter
            {
               Mode = TraceAppendLineMode.Ended,
               Sender = sender,
               SenderDescriptionSup = FilterOwnerDescriptionSup(GetOwnerDescription(weakEvent)),
               CallName = weakEvent.Name,
               CallType = CallType.WeakEvent,
               Comments = traceDelegates
            };
            TraceHelper.AppendLine(callParameter);
         }
      }


      /// <summary>
      /// Per-handler trace: Target holds the handler text from the Delegate formatter, and Comments
      /// marks the call as actually made.
      /// </summary>
      internal static void EventInvoke_CallBegin(WeakEvent weakEvent, object sender, WeakEventArgs e, Delegate handler)
      {
         if (IsActive)
         {
            IViewCommandProperty property = weakEvent.Owner as IViewCommandProperty;
            if (property != null
                && property.CanExecuteTrigger == Input.CanExecuteTrigger.Automatic
                && (Input.TraceCommand.Options & Input.TraceCommandOptions.EnableWeakEventsForCommandAuto) != Input.TraceCommandOptions.EnableWeakEventsForCommandAuto)
            {
               return;
            }

            string traceDelegates = string.Format(CultureInfo.InvariantCulture, "{0}", TraceHelper.ToDescription(handler));
            TraceParameter callParameter = new TraceParameter
            {
               Mode = TraceAppendLineMode.Started,
               Sender = sender,
               SenderDescriptionSup = FilterOwnerDescriptionSup(GetOwnerDescription(weakEvent)),
               CallName = weakEvent.Name,
               CallType = CallType.WeakEvent,
               Target = traceDelegates,
               Comments = "Effectif"
            };
            TraceHelper.AppendLine(callParameter);
         }
      }

      internal static void EventInvoke_CallEnd(WeakEvent weakEvent, object sender, WeakEventArgs e, Delegate handler)
      {
         if (IsActive)
         {
            IViewCommandProperty property = weakEvent.Owner as IViewCommandProperty;
            if (property != null
                && property.CanExecuteTrigger == Input.CanExecuteTrigger.Automatic
                && (Input.TraceCommand.Options & Input.TraceCommandOptions.EnableWeakEventsForCommandAuto) != Input.TraceCommandOptions.EnableWeakEventsForCommandAuto)
            {
               return;
            }

            string traceDelegates = string.Format(CultureInfo.InvariantCulture, "{0}", TraceHelper.ToDescription(handler));
            TraceParameter callParameter = new TraceParameter
            {
               Mode = TraceAppendLineMode.Ended,
               Sender = sender,
               SenderDescriptionSup = FilterOwnerDescriptionSup(GetOwnerDescription(weakEvent)),
               CallName = weakEvent.Name,
               CallType = CallType.WeakEvent,
               Target = traceDelegates,
               Handled = e.Handled.ToString(),
               Comments = "Effectif"
            };
            TraceHelper.AppendLine(callParameter);
         }
      }
      #endregion


      internal static void Event_Begin(UIModuleManager uIModuleManager, Delegate executedEvent, string eventName, object sender, ExecutedEventArgs e)
      {

         // The Started line is skipped for a null or empty eventName; Event_End does not test
         // eventName.
         if (IsActive
             && !string.IsNullOrEmpty(eventName))
         {
            // Comments reads like a call, for example "Target.Method(e.Parameter = ...)", with the
            // parameter rendered by the helper.
            string traceDelegate = string.Format(CultureInfo.InvariantCulture, "{0}(e.Parameter = {1})", TraceHelper.ToDescription(executedEvent), TraceHelper.ToDescription(e.Parameter));
            TraceParameter callParameter = new TraceParameter
            {
               Mode = TraceAppendLineMode.Started,
               Sender = sender,
               SenderDescriptionSup = FilterOwnerDescriptionSup(TraceHelper.ToShortTypeName(uIModuleManager.UIModule)),
               CallName = eventName,
               CallType = CallType.WeakEvent,
               Comments = traceDelegate
            };
            TraceHelper.AppendLine(callParameter);
         }

      }

      internal static void Event_End(UIModuleManager uIModuleManager, Delegate executedEvent, string eventName, object sender, ExecutedEventArgs e)
      {
         if (IsActive)
         {
            // The Ended line also reports e.Success, as the handler left it.
            string traceDelegate = string.Format(CultureInfo.InvariantCulture, "{0}(e.Parameter = {1}, e.Success= {2})", TraceHelper.ToDescription(executedEvent), TraceHelper.ToDescription(e.Parameter), e.Success);
            TraceParameter callParameter = new TraceParameter
            {
               Mode = TraceAppendLineMode.Ended,
               Sender = sender,
               SenderDescriptionSup = FilterOwnerDescriptionSup(TraceHelper.ToShortTypeName(uIModuleManager.UIModule)),
               CallName = eventName,
               CallType = CallType.WeakEvent,
               Comments = traceDelegate
            };
            TraceHelper.AppendLine(callParameter);
         }
      }

      /// <summary>
      /// The WeakEvent is passed to ToDescription, where the WeakEvent formatter registered in the
      /// static constructor produces the owner text.
      /// </summary>
      private static string GetOwnerDescription(WeakEvent weakEvent)
      {
         return TraceHelper.ToDescription(weakEvent);
      }
   }
}
