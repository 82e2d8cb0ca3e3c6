/*
 * Markup extension that binds an ICommand-typed dependency property to a command found through
 * Path, returning a one-way BindingOnUIModule. Its static constructor registers the button and
 * menu-item command behaviors before the first use. When the target is an InputBinding, it first
 * tries a static resource named after the path. For framework elements that are command sources,
 * on a property whose name ends in "Command", it also attaches a command behavior before handing
 * back the binding's own value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using Lanlavik.Windows.Commands.Behavior;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Internal;
using Lanlavik.Windows.Diagnostics;
using Lanlavik.Data;
using System.Windows.Data;
using System.Windows.Markup;
using System.Globalization;
namespace Lanlavik.Windows.Data
{
	public class CommandLink : MarkupExtension, IBindingLink
	{
		private PropertyPath _path = null;
		private object _fallbackValue = null;

		static CommandLink()
		{
			CommandBehavior.RegisterBehavior(new ButtonBaseCommandBehavior());
			CommandBehavior.RegisterBehavior(new MenuItemCommandBehavior());
		}

		public CommandLink()
		{
			// UnsetValue matches the binding's own default, so no fallback applies unless one is
			// assigned.
			_fallbackValue = DependencyProperty.UnsetValue;
		}

		public CommandLink(string path):this()
		{
			_path = new PropertyPath(path);
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			// With no DependencyObject target the extension returns itself, so WPF can evaluate it
			// again later against a real target.
			IProvideValueTarget provider = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
			DependencyObject targetObject = provider.TargetObject as DependencyObject;
			if(targetObject == null)
			{
				return this;
			}
			// For an InputBinding the resource key is the path text plus "Reference", so path
			// "Save" gives key "SaveReference". Any failure of that lookup is swallowed, and the
			// normal binding is built instead.
			if((targetObject as InputBinding) != null)
			{
				try
				{
					return new StaticResourceExtension(Path.Path + "Reference").ProvideValue(serviceProvider);
				}
				catch(Exception)
				{
				}
			}
			DependencyProperty targetProperty = (DependencyProperty)provider.TargetProperty;
			BindingOnUIModule bindingOnUIModule = CreateBinding(targetObject, targetProperty);
			FrameworkElement template;
			// The behavior is attached only when all three checks hold; the name test ignores
			// case, so both "SaveCommand" and "command" match.
			if(((template = targetObject as FrameworkElement) != null) && targetObject is ICommandSource && targetProperty.Name.EndsWith("Command", StringComparison.OrdinalIgnoreCase))
			{
				CommandBehaviorFactory.AttachBehavior(template);
			}
			return bindingOnUIModule.ProvideValue(serviceProvider);
		}

		/// <summary>
		/// Throws NotSupportedException unless the property type is ICommand or implements it. A
		/// target implementing IBindingOnUIModuleProvider builds the binding itself from this link;
		/// otherwise a plain binding on Path is created. FallbackValue and OneWay mode are applied
		/// in both cases and override whatever a provider set.
		/// </summary>
		private BindingOnUIModule CreateBinding(DependencyObject targetObject, DependencyProperty targetProperty)
		{
			if(targetProperty.PropertyType != typeof(ICommand) && targetProperty.PropertyType.GetInterface("System.Windows.Input.ICommand") == null)
			{
				throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "CommandLink be used with properties that manages a ICommand. This is not the case of the property {0}{1}.", new object[]
				{
					targetObject.GetType().FullName,
					targetProperty.Name
				}));
			}
			BindingOnUIModule bindingOnUIModule;
			IBindingOnUIModuleProvider bindingOnUIModuleProvider = targetObject as IBindingOnUIModuleProvider;
			if(bindingOnUIModuleProvider != null)
			{
				bindingOnUIModule = bindingOnUIModuleProvider.GetBindingOnUIModule(this, new BindingOnUIModuleProviderParams(targetObject, targetProperty));
			}
			else
			{
				bindingOnUIModule = new BindingOnUIModule
				{
					Path = Path
				};
			}
			bindingOnUIModule.FallbackValue = FallbackValue;
			bindingOnUIModule.Mode = BindingMode.OneWay;
			return bindingOnUIModule;
		}

		/// <summary>
		/// Builds the same binding as ProvideValue, but attaches no behavior and tries no resource
		/// lookup.
		/// </summary>
		internal Binding GetBinding(DependencyObject dependencyObject, DependencyProperty targetProperty)
		{
			return CreateBinding(dependencyObject, targetProperty);
		}

		public PropertyPath Path
		{
			get { return _path; }
			set { _path = value; }
		}

		public object FallbackValue
		{
			get { return _fallbackValue; }
			set { _fallbackValue = value; }
		}
	}
}
