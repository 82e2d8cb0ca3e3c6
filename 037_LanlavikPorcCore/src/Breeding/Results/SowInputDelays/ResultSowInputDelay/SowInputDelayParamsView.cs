namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.ResultSowInputDelay
{
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
/// <summary>
/// Vue du délai de saisie
/// </summary>
public class SowInputDelayParamsView : EntityViewBase<SowInputDelayParams>
    {
        /// <summary>
        /// Délai de saisie en cours à ce moment
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<SowInputDelayParams, SowInputDelayParamsView> SowInputDelayParamsViewInstance = new EntityInstanceProperty<SowInputDelayParams, SowInputDelayParamsView>();
        
        /// <summary>
        /// Type de délai de saisie exporté
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<SowInputDelayParams, SowInputDelayParamsView, InputDelayKind> KindProperty = new EntityValueProperty<SowInputDelayParams, SowInputDelayParamsView, InputDelayKind>("Kind");
    
		/// <summary>
		/// Type de délai de saisie exporté
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public InputDelayKind Kind
		{
			get
			{
				// Kind is stored and read through KindProperty, so it is handled like the other
				// generated entity view values rather than as a plain field.
				return this.GetValue<InputDelayKind>(KindProperty);
			}
			set
			{
				this.SetValue<InputDelayKind>(KindProperty, value);
			}
		}
    }
}
