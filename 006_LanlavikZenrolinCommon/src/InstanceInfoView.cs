/*
 * Exposes an InstanceInfo entity as a view with two properties, IsInUse and Instance. Each
 * property reads and writes through a static descriptor that names the matching entity member.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Zenrolin.Common
{
    public class InstanceInfoView : EntityViewBase<InstanceInfo>
    {
        public static readonly EntityInstanceProperty<InstanceInfo, InstanceInfoView> InstanceInfoViewInstance =
            new EntityInstanceProperty<InstanceInfo, InstanceInfoView>();

        /// <summary>
        /// IsInUse is a bool?, so besides true and false it can hold null, which GetValue returns
        /// as is.
        /// </summary>
        public static readonly EntityValueProperty<InstanceInfo, InstanceInfoView, bool?> IsInUseProperty =
            new EntityValueProperty<InstanceInfo, InstanceInfoView, bool?>("IsInUse");

        public static readonly EntityValueProperty<InstanceInfo, InstanceInfoView, string> InstanceProperty =
            new EntityValueProperty<InstanceInfo, InstanceInfoView, string>("Instance");

        public bool? IsInUse
        {
            get { return GetValue<bool?>(IsInUseProperty); }
            set { SetValue<bool?>(IsInUseProperty, value); }
        }

        /// <summary>
        /// Instance goes through InstanceProperty in the same way as IsInUse, with no field in the
        /// view.
        /// </summary>
        public string Instance
        {
            get { return GetValue<string>(InstanceProperty); }
            set { SetValue<string>(InstanceProperty, value); }
        }
    }

}
