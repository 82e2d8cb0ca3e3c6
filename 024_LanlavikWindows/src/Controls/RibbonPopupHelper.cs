/*
 * Attached boolean property that makes a Popup close itself after a left mouse button release
 * inside it. Setting it to true subscribes a handler to the popup's PreviewMouseLeftButtonUp, and
 * setting it to false removes that handler. The handler queues IsOpen = false on the dispatcher
 * instead of closing the popup at once.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;

namespace Lanlavik.Windows.Controls
{
   /// <summary>
   /// Gére la fermeture automatique du popup d'un ButtonDropDown
   /// Fonctionne seulement si le popup que vous souhaitez affiché ne contient pas d'autres popup
   /// </summary>
   public class RibbonPopupHelper
   {
      public static readonly DependencyProperty ClosePopupProperty = DependencyProperty.RegisterAttached(
                                                                "ClosePopup",
                                                                typeof(bool),
                                                                typeof(RibbonPopupHelper),
                                                                new UIPropertyMetadata(false, ClosePopupPropertyChanged));

      public static bool GetClosePopup(DependencyObject obj)
      {
         return (bool)obj.GetValue(ClosePopupProperty);
      }
      public static void SetClosePopup(DependencyObject obj, bool value)
      {
         obj.SetValue(ClosePopupProperty, value);
      }


      private static void ClosePopupPropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         Popup popup = sender as Popup;
         // Attaching the property to any element that is not a Popup does nothing.
         if (popup != null)
         {
            // The callback runs only when the value really changes, so setting true twice does not
            // subscribe the handler twice.
            if ((bool)e.NewValue)
            {
               popup.PreviewMouseLeftButtonUp += popup_PreviewMouseLeftButtonUp;
            }
            else
            {
               popup.PreviewMouseLeftButtonUp -= popup_PreviewMouseLeftButtonUp;
            }
         }
      }

      private static void popup_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
      {
         Popup popup = sender as Popup;
         if (popup != null)
         {
             // BeginInvoke lets the current mouse-up finish routing to the element under the
             // pointer before the popup is closed.
             Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => { popup.IsOpen = false; }));
         }
      }
   }
}
