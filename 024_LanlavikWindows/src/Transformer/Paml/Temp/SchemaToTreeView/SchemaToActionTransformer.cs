/*
 * Schema transformer whose output is an ActionControl created on first read of Result, with
 * minimum width 200 and tree-view mode, and reused afterwards. The root template is a PAML
 * composite bound to this instance.
 */
using Lanlavik.Transformer.Base;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows.Transformer.Paml.Temp.SchemaToTreeView
{
    public class SchemaToActionTransformer : SchemaTransformerBase<SchemaToActionTransformer>
    {
        private ActionControl _result;
        public ActionControl Result
        {
            get 
            { 
                if (_result == null) 
                {
                    _result = new ActionControl()
                    { 
                        MinWidth = 200,
                        Mode = ActionControlMode.TreeView,
                    };
                } 
                return _result; 
            }
        }

        public SchemaToActionTransformer()
        {
            RootTemplate = new Lanlavik.Transformer.Paml.PamlCompositeTemplate<SchemaToActionTransformer>();
            RootTemplate.Transformer = this;
        }
    }
}
