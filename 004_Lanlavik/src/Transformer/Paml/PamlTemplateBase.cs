namespace Lanlavik.Transformer.Paml
{
    using Lanlavik.Transformer.Base;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml;

    /// <summary>
    /// Defines a Composite Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of tranfomer related to this composite</typeparam>
    public class PamlCompositeTemplate<TTransformer> : CompositeTemplate<XmlNode, TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a Paml Element Template
    /// </summary>
    /// <typeparam name="TSelf">The type of the itself transformer</typeparam>
    public abstract class PamlTransformerBase<TSelf> : Transformer<TSelf, XmlNode>
        where TSelf : PamlTransformerBase<TSelf>
    {
        /// <summary>
        /// Backing field for RootTemplate. It stays null until a derived transformer assigns it, as
        /// PamlToModelTransformer does in its constructor.
        /// </summary>
        private CompositeTemplate<XmlNode, TSelf> _rootTemplate;
        /// <summary>
        /// Both dictionaries are created lazily by their properties, so read them through the
        /// properties rather than the fields.
        /// </summary>
        private Dictionary<string, XmlNode> _inputSettings;
        private Dictionary<string, XmlNode> _values;
        
        public override CompositeTemplate<XmlNode, TSelf> RootTemplate
        {
            get
            {
                return this._rootTemplate;
            }

            set
            {
                this._rootTemplate = value;
            }
        }

        /// <summary>
        /// Gets the input settings indexed by their Id
        /// </summary>
        public Dictionary<string, XmlNode> InputSettings
        {
            get
            {
                // Created on first access, so callers never get null. Keys use the default string
                // comparer, so Ids are matched case-sensitively.
                if (this._inputSettings == null)
                {
                    this._inputSettings = new Dictionary<string, XmlNode>();
                }

                return this._inputSettings;
            }
        }

        /// <summary>
        /// Adds the setting node, replacing any setting having the same Id
        /// </summary>
        /// <param name="setting">setting node to add</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
        public void AddOrReplaceSetting(XmlNode setting)
        {
            // A setting with no Id attribute, or an empty Id, is ignored and nothing is stored.
            string id = setting.Attributes["Id"] != null ? setting.Attributes["Id"].Value : null;
            if (!string.IsNullOrEmpty(id))
            {
                // Remove then Add makes this a replace. Remove does nothing for a new Id, and Add
                // cannot hit a duplicate key. Adding two settings with Id "A" keeps only the
                // second.
                this.InputSettings.Remove(id);
                this.InputSettings.Add(id, setting);
            }
        }

        /// <summary>
        /// Gets the values indexed by their Id
        /// </summary>
        public Dictionary<string, XmlNode> Values
        {
            get
            {
                // Created on first access, so callers never get null. Ids are matched
                // case-sensitively.
                if (this._values == null)
                {
                    this._values = new Dictionary<string, XmlNode>();
                }

                return this._values;
            }
        }

        /// <summary>
        /// Adds the value node, replacing any value having the same Id
        /// </summary>
        /// <param name="value">value node to add</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", MessageId = "System.Xml.XmlNode")]
        public void AddOrReplaceValue(XmlNode value)
        {
            // A value with no Id attribute, or an empty Id, is ignored.
            string id = value.Attributes["Id"] != null ? value.Attributes["Id"].Value : null;
            if (!string.IsNullOrEmpty(id))
            {
                // Replaces any earlier value with the same Id. The last node added for an Id wins.
                this.Values.Remove(id);
                this.Values.Add(id, value);
            }
        }
    }

    /// <summary>
    /// Defines a Element Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class PamlElementTemplateBase<TTransformer> : Template<XmlNode, TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a Paml Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class PamlTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
        /// <summary>
        /// Prefix of the library's own XAML namespace in the generated XAML ("i:TablePanel").
        /// </summary>
        public const string LanlavikPrefix = "i";

        /// <summary>
        /// The library's own XAML namespace (its XmlnsDefinition).
        /// </summary>
        public const string LanlavikNamespace = "http://www.lanlavik.com/windows/presentation";
    }

    /// <summary>
    /// Defines a Value Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class ValueTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
    where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines an Input Setting Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class InputSettingTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a Form Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class FormTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a TablePanel Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class TablePanelTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a TableBlank Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class TableBlankTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a Button Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class ButtonTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a GroupBox Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class GroupBoxTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines an Expander Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class ExpanderTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a TabControl Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class TabControlTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a DataGrid Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class DataGridTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines an InputColumn Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class InputColumnTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a ColumnGroup Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class ColumnGroupTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a Navigator Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class NavigatorTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a SearchControl Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class SearchControlTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines an Input Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class InputTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines a Comment Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class CommentTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }

    /// <summary>
    /// Defines an UnknownMarkup Template
    /// </summary>
    /// <typeparam name="TTransformer">The type of peered transformer</typeparam>
    public abstract class UnknownMarkupTemplateBase<TTransformer> : PamlElementTemplateBase<TTransformer>
        where TTransformer : Transformer<TTransformer, XmlNode>
    {
    }
}
