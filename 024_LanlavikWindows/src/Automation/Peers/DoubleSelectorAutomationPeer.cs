/*
 * Exposes a DoubleSelector to UI Automation through the Value pattern, reading and writing its
 * active swapper as the enum names of SwapperSelector. GetPattern returns this peer for Value and
 * passes every other pattern to the base peer. SetValue accepts only the exact Primary or
 * Secondary name and throws ArgumentException for anything else.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Primitives;
namespace Lanlavik.Windows.Automation.Peers
{
    public abstract class DoubleSelectorAutomationPeer : UIElementAutomationPeer, IValueProvider
    {

        protected new DoubleSelector Owner
        {
            get
            {
                return (DoubleSelector)base.Owner;
            }
        }
        protected DoubleSelectorAutomationPeer(DoubleSelector owner): base(owner)
        {
        }
        public override object GetPattern(PatternInterface patternInterface)
        {
            if (patternInterface == PatternInterface.Value)
            {
                return this;
            }

            return base.GetPattern(patternInterface);
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }
        #region IValueProvider Members

        public bool IsReadOnly
        {
            get 
            {
                // Always reported as writable, since SetValue can switch between the two swappers.
                return false;
            }
        }

        public void SetValue(string value)
        {
            // String equality here is ordinal and case-sensitive, so "primary" in lower case falls
            // through to the exception.
            if (value == SwapperSelector.Primary.ToString())
            {
                Owner.ActiveSwapper = SwapperSelector.Primary;
            }
            else if(value == SwapperSelector.Secondary.ToString())
            {
                Owner.ActiveSwapper = SwapperSelector.Secondary;
            }
            else
            {
                var message = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} is not '{1}' or '{2}' value", value, SwapperSelector.Primary, SwapperSelector.Secondary);
                throw new ArgumentException(message);
            }
        }

        public string Value
        {
            get 
            {
                // Returns the enum name, which is the same text SetValue accepts.
                return Owner.ActiveSwapper.ToString();
            }
        }

        #endregion

    }
}
