#pragma warning disable 1591

namespace Lanlavik.Zenrolin.Common.TemporaryCleaning
{
    public class TemporaryFileView : Lanlavik.Windows.Data.EntityViewBase<TemporaryFile>
    {   
        /// <summary>
        /// EntityInstanceProperty that represents the current instance of the TemporaryFileView entity.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TemporaryFile, TemporaryFileView> TemporaryFileViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TemporaryFile, TemporaryFileView>();
        /// <summary>
        /// EntityValueProperty that represents the extended property Name from the TemporaryFile.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TemporaryFile, TemporaryFileView, string> NameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TemporaryFile, TemporaryFileView, string>("Name");
        /// <summary>
        /// Get or set the value of the Name property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get
            {
                return this.GetValue<string>(NameProperty);
            }
            set
            {
                this.SetValue<string>(NameProperty, value);
            }
        }
        /// <summary>
        /// EntityValueProperty that represents the extended property Size from the TemporaryFile.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TemporaryFile, TemporaryFileView, long?> SizeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<TemporaryFile, TemporaryFileView, long?>("Size");
        /// <summary>
        /// Get or set the value of the Size property.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public long? Size
        {
            get
            {
                return this.GetValue<long?>(SizeProperty);
            }
            set
            {
                this.SetValue<long?>(SizeProperty, value);
            }
        }
    }
}
#pragma warning restore 1591
