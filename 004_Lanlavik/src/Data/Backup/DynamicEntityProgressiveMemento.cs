using System.Collections.Generic;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// State of a dynamic entity at a point of its edit: its values, put back as they were by
    /// <see cref="ProgressiveMemento.Restore"/>.
    /// </summary>
    internal sealed class DynamicEntityProgressiveMemento : ProgressiveMemento
    {
        private readonly DynamicEntity _entity;
        private readonly Dictionary<string, object> _values;

        /// <summary>
        /// The state of <paramref name="entity"/>, shown by <paramref name="view"/>, chained to
        /// <paramref name="childMemento"/>.
        /// </summary>
        public DynamicEntityProgressiveMemento(DynamicEntity entity, object view, ProgressiveMemento childMemento)
            : base(view, childMemento)
        {
            _entity = entity;
            _values = entity == null ? null : new Dictionary<string, object>(entity.Values);
        }

        /// <summary>
        /// Puts back the values.
        /// </summary>
        protected override void RestoreState()
        {
            if (_entity == null)
                return;
            _entity.Values.Clear();
            foreach (KeyValuePair<string, object> value in _values)
                _entity.Values.Add(value.Key, value.Value);
        }
    }
}
