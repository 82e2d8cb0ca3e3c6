using System;
using System.Collections.Generic;

namespace Lanlavik.Data
{
    /// <summary>
    /// Makes a connection string rule the current one on this thread until disposed.
    /// </summary>
    public sealed class ConnectionStringRuleContext : IDisposable
    {
        [ThreadStatic]
        private static Stack<ConnectionStringRuleBase> _rules;
        private bool _disposed;

        /// <summary>
        /// Makes <paramref name="rule"/> the current rule.
        /// </summary>
        public ConnectionStringRuleContext(ConnectionStringRuleBase rule)
        {
            if (rule == null)
            {
                throw new ArgumentNullException("rule");
            }
            if (_rules == null)
            {
                _rules = new Stack<ConnectionStringRuleBase>();
            }
            _rules.Push(rule);
        }

        /// <summary>
        /// The rule of the innermost context open on this thread, or null.
        /// </summary>
        internal static ConnectionStringRuleBase Current
        {
            get { return _rules != null && _rules.Count > 0 ? _rules.Peek() : null; }
        }

        /// <summary>
        /// Restores the rule that was current before.
        /// </summary>
        public void Dispose()
        {
            if (!_disposed)
            {
                _disposed = true;
                _rules.Pop();
            }
        }
    }
}
