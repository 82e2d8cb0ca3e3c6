namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// State of an object kept at a point of its edit, chained to the state of the object it holds
    /// (<see cref="ChildMemento"/>): <see cref="Restore"/> puts back the object's state, then the chained ones.
    /// </summary>
    public abstract class ProgressiveMemento
    {
        /// <summary>
        /// The state of <paramref name="originator"/>, chained to <paramref name="childMemento"/> (or null).
        /// </summary>
        protected ProgressiveMemento(object originator, ProgressiveMemento childMemento)
        {
            Originator = originator;
            ChildMemento = childMemento;
        }

        /// <summary>
        /// The object whose state is kept.
        /// </summary>
        public object Originator { get; private set; }

        /// <summary>
        /// The chained state, or null.
        /// </summary>
        public ProgressiveMemento ChildMemento { get; private set; }

        /// <summary>
        /// Puts back the kept state, then the chained ones.
        /// </summary>
        public void Restore()
        {
            RestoreState();
            if (ChildMemento != null)
                ChildMemento.Restore();
        }

        /// <summary>
        /// Puts back the kept state of <see cref="Originator"/>.
        /// </summary>
        protected abstract void RestoreState();
    }
}
