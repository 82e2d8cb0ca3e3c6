using System.CodeDom.Compiler;
using Lanlavik;
using Lanlavik.Runtime;
using System.Reflection;

namespace Lanlavik.Porc.Core.Breeding.Controls
{
	public class BreedingEventKindNatureView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.Porc.Core.Breeding.BreedingEventKindNature>
	{
        #region LastEvent
        public string LastEvent
        {
            get
            {
                return Module.InstanceFor<BreedingEventKindNatureDataProvider>(Lanlavik.Porc.Core.Breeding.Controls.BreedingEventKindNatureDataProvider.Description).BreedingEventKindNatureLabel(Kind, Nature);
            }
        }
        #endregion

        #region BreedingEventKindNatureViewInstanceProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.BreedingEventKindNature, BreedingEventKindNatureView> BreedingEventKindNatureViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Breeding.BreedingEventKindNature, BreedingEventKindNatureView>();
        #endregion

        #region IdProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Id
        {
        	get
        	{
        		return GetValue(IdProperty);
        	}
        	set
        	{
        		SetValue(IdProperty, value);
        	}
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.BreedingEventKindNature, global::Lanlavik.Porc.Core.Breeding.Controls.BreedingEventKindNatureView, int?> IdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.BreedingEventKindNature, global::Lanlavik.Porc.Core.Breeding.Controls.BreedingEventKindNatureView, int?>("Id");
        #endregion

        #region KindProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Breeding.BreedingEventKind Kind
        {
        	get
        	{
        		return GetValue(KindProperty);
        	}
        	set
        	{
        		SetValue(KindProperty, value);
        	}
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.BreedingEventKindNature, global::Lanlavik.Porc.Core.Breeding.Controls.BreedingEventKindNatureView, global::Lanlavik.Porc.Core.Breeding.BreedingEventKind> KindProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.BreedingEventKindNature, global::Lanlavik.Porc.Core.Breeding.Controls.BreedingEventKindNatureView, global::Lanlavik.Porc.Core.Breeding.BreedingEventKind>("Kind");
        #endregion

        #region NatureProperty
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::Lanlavik.Porc.Core.Breeding.BreedingEventNature Nature
        {
        	get
        	{
        		return GetValue(NatureProperty);
        	}
        	set
        	{
        		SetValue(NatureProperty, value);
        	}
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.BreedingEventKindNature, global::Lanlavik.Porc.Core.Breeding.Controls.BreedingEventKindNatureView, global::Lanlavik.Porc.Core.Breeding.BreedingEventNature> NatureProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Breeding.BreedingEventKindNature, global::Lanlavik.Porc.Core.Breeding.Controls.BreedingEventKindNatureView, global::Lanlavik.Porc.Core.Breeding.BreedingEventNature>("Nature");
        #endregion

        #region Constructorss
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEventKindNatureView()
        {
        }
        #endregion


	}
}
