using System;

namespace Lanlavik.Windows.Transformer.Paml.Designer
{
    /// <summary>
    /// Non documenté
    /// </summary>
    public class AddElementCommandParam
    {
        /// <summary>
        /// Non documenté
        /// </summary>
        public IElementBaseView ParentView { get; set; }

        /// <summary>
        /// Non documenté
        /// </summary>
        public Type ElementTypeToAdd { get; set; }
    }
}
