using System.Collections;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.Backup;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    /// State of a list of primitive values at a point of its edit: the values of the entity list and the entities
    /// holding them, put back as they were by <see cref="ProgressiveMemento.Restore"/>.
    /// </summary>
    internal sealed class ListPrimitiveProgressiveMemento : ProgressiveMemento
    {
        private readonly IList _entity;
        private readonly IList _primitiveList;
        private readonly List<object> _values;
        private readonly List<object> _primitives;

        /// <summary>
        /// The state of <paramref name="entity"/> and <paramref name="primitiveList"/>, the lists of
        /// <paramref name="view"/>, chained to <paramref name="childMemento"/>.
        /// </summary>
        public ListPrimitiveProgressiveMemento(IList entity, IList primitiveList, object view, ProgressiveMemento childMemento)
            : base(view, childMemento)
        {
            _entity = entity;
            _primitiveList = primitiveList;
            _values = new List<object>();
            if (entity != null)
            {
                foreach (object value in entity)
                    _values.Add(value);
            }
            _primitives = new List<object>();
            foreach (object primitive in primitiveList)
                _primitives.Add(primitive);
        }

        /// <summary>
        /// Puts back the values and their entities.
        /// </summary>
        protected override void RestoreState()
        {
            if (_entity != null)
            {
                _entity.Clear();
                foreach (object value in _values)
                    _entity.Add(value);
            }
            _primitiveList.Clear();
            foreach (object primitive in _primitives)
                _primitiveList.Add(primitive);
        }
    }
}
