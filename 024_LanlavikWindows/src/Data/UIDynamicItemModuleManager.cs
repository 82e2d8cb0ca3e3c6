/*
 * Lets a caller position the item module by stream: the module converts the stream into a
 * DynamicEntity, which is null-checked and handed to the base MoveCurrentTo to become the
 * collection view's current item.
 */
namespace Lanlavik.Windows.Data {

	using System.IO;

	using Lanlavik.Data;

	public class UIDynamicItemModuleManager : UIItemModuleManager {

		#region Properties

		public new UIDynamicItemModule UIModule {
			get { return (UIDynamicItemModule)base.UIModule; }
		}

		#endregion

		#region Methods

		public bool MoveCurrentTo(Stream data) {
			if (data == null)
				throw new System.ArgumentNullException("data");
			DynamicEntity item = UIModule.ConvertToEntity(data);
			return MoveCurrentTo(item);
		}

		public bool MoveCurrentTo(DynamicEntity item) {
			if (item == null)
				throw new System.ArgumentNullException("item");

			return base.MoveCurrentTo(item);
		}

		#endregion

	}

}
