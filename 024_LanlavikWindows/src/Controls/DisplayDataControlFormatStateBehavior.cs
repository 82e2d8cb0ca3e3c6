/*
 * Saves and restores a DisplayDataControl's layout choice, plus the expanded state and size of its
 * filter, master and slave panels, through a DisplayDataControlFormatState. InternalGetType names
 * the control type this behavior handles. GetFormatStateOverride takes a snapshot of the control,
 * and SetFormatStateOverride applies a snapshot back to it. The layout is stored as the enum
 * member's name.
 */
using System;
using System.Windows;
using Lanlavik.Data.FormatState;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
   /// <summary>
   /// DisplayDataControlFormatStateBehavior
   /// </summary>
   public class DisplayDataControlFormatStateBehavior : TabbedControlFormatStateBehavior
   {
      /// <summary>
      /// Get the type of display object to used the behavior
      /// </summary>
      /// <returns></returns>
      protected override Type InternalGetType()
      {
         return typeof(DisplayDataControl);
      }


      /// <summary>
      /// Set the format over the object
      /// </summary>
      /// <param name="obj"></param>
      /// <param name="format"></param>
      protected override void SetFormatStateOverride(DependencyObject obj, FormatStateElementBase format)
      {
         // Both casts use "as", so a format of another type gives null and the whole method does
         // nothing.
         DisplayDataControl display = obj as DisplayDataControl;
         DisplayDataControlFormatState formatState = format as DisplayDataControlFormatState;

         if (formatState != null)
         {
            // A null LayoutType keeps the current layout. Enum.Parse turns the stored member name
            // back into the enum value and throws ArgumentException for a name that is not a
            // member.
            if (formatState.LayoutType != null)
            {
               display.DisplayDataLayout = (DisplayDataControl.DisplayDataLayoutType)Enum.Parse(typeof(DisplayDataControl.DisplayDataLayoutType), formatState.LayoutType);
            }

            // Without a template, none of the expansion flags or sizes are applied.
            if (display.DisplayControlTemplate != null)
            {
               // A stored expansion flag is applied only if the template says that panel can
               // expand.
               if (display.DisplayControlTemplate.IsFilterExpandable())
               {
                  display.IsFilterExpanded = formatState.IsFilterExpanded;
               }

               if (display.DisplayControlTemplate.IsMasterExpandable())
               {
                  display.IsMasterExpanded = formatState.IsMasterExpanded;
               }

               if (display.DisplayControlTemplate.IsSlaveExpandable())
               {
                  display.IsSlaveExpanded = formatState.IsSlaveExpanded;
               }

               // Sizes are restored according to the stored flag, not expandability, so a panel
               // saved as collapsed keeps its current size.
               if (formatState.IsFilterExpanded)
               {
                  display.DisplayControlTemplate.FilterSize = formatState.FilterSize;
               }

               if (formatState.IsMasterExpanded)
               {
                  display.DisplayControlTemplate.MasterSize = formatState.MasterSize;
               }

               if (formatState.IsSlaveExpanded)
               {
                  display.DisplayControlTemplate.SlaveSize = formatState.SlaveSize;
               }
            }
         }
      }


      protected override FormatStateElementBase GetFormatStateOverride(DependencyObject obj)
      {
         DisplayDataControlFormatState formatState = new DisplayDataControlFormatState();

         DisplayDataControl display = obj as DisplayDataControl;
         if (display != null)
         {
            formatState.Name = display.Name;

            // ToString gives the member name, which is what Enum.Parse in SetFormatStateOverride
            // reads back.
            formatState.LayoutType = display.DisplayDataLayout.ToString();

            if (display.DisplayControlTemplate != null)
            {
               // Flags are written only for expandable panels; the others keep whatever value the
               // new state object starts with.
               if (display.DisplayControlTemplate.IsFilterExpandable())
               {
                  formatState.IsFilterExpanded = display.IsFilterExpanded;
               }

               if (display.DisplayControlTemplate.IsMasterExpandable())
               {
                  formatState.IsMasterExpanded = display.IsMasterExpanded;
               }

               if (display.DisplayControlTemplate.IsSlaveExpandable())
               {
                  formatState.IsSlaveExpanded = display.IsSlaveExpanded;
               }

               // All three sizes are recorded whatever the expansion state, but
               // SetFormatStateOverride reads a size back only for a panel stored as expanded.
               formatState.FilterSize = display.DisplayControlTemplate.FilterSize;
               formatState.MasterSize = display.DisplayControlTemplate.MasterSize;
               formatState.SlaveSize = display.DisplayControlTemplate.SlaveSize;
            }
         }

         // A state is returned even when obj is not a DisplayDataControl; it then carries only its
         // initial values.
         return formatState;
      }
   }
}
