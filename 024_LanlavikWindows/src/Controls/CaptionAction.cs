/*
 * Menu action with a Captions dependency property that holds an observable collection of caption
 * items, so the collection can be bound or set from XAML.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    public class CaptionAction : Input.Primitives.MenuActionBase
    {
        /// <summary>
        /// The default is null and no collection is created, so one must be assigned before items
        /// can be added.
        /// </summary>
        public static readonly DependencyProperty CaptionsProperty = DependencyProperty.Register(
            name: "Captions",
            propertyType: typeof(ObservableCollection<CaptionItem>),
            ownerType: typeof(CaptionAction),
            typeMetadata: new PropertyMetadata(null));

        public ObservableCollection<CaptionItem> Captions
        {
            get { return (ObservableCollection<CaptionItem>)GetValue(CaptionsProperty); }
            set { SetValue(CaptionsProperty, value); }
        }
    }
}
