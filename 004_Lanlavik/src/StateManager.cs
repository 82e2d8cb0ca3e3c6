using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanlavik
{
    /// <summary>
    /// Represents a <see cref="State"/> instance.
    /// </summary>
    public class State
    {
        private readonly string _id;//unique identifier.

        /// <summary>
        /// Initializes a new instance of the <see cref="T:State"/> class.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        public State(string id)
        {
            // StatesManager treats two State instances with the same Id (ordinal, case-sensitive)
            // as one state.
            _id = id;
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        public string Id
        {
            get { return _id; }
        }
    }

    /// <summary>
    /// Pairs a State with the number of Include calls not yet matched by an Exclude.
    /// </summary>
    internal class StateManager
    {
        #region Fields
        private int _count;
        private readonly State _state;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="T:StateManager"/> class.
        /// </summary>
        /// <param name="state">The state.</param>
        public StateManager(State state)
        {
            _state = state;
            // An entry is created only by the first Include, so the count starts at 1.
            _count = 1;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the count.
        /// </summary>
        internal int Count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }

        /// <summary>
        /// Gets the state.
        /// </summary>
        internal State State
        {
            get
            {
                return _state;
            }
        }
        #endregion
    }

    /// <summary>
    /// Manages an application state.
    /// </summary>
    public class StatesManager
    {
        #region Fields
        /// <summary>
        /// Holds at most one entry per state Id. Every lookup is a linear scan.
        /// </summary>
        private List<StateManager> _states;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StatesManager"/> class.
        /// </summary>
        public StatesManager()
        {
            _states = new List<StateManager>();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Determines whether the specified state is active.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>
        ///   <c>true</c> if the specified state is active; otherwise, <c>false</c>.
        /// </returns>
        public bool IsActive(State state)
        {
            // A state stays active until Exclude has been called as many times as Include, e.g.
            // two Includes need two Excludes.
            return GetStateManager(state) != null;
        }

        /// <summary>
        /// Activates the specified state.
        /// </summary>
        /// <param name="state">The state.</param>
        public void Include(State state)
        {
            StateManager stateManager = GetStateManager(state);
            if (stateManager == null)
            {
                _states.Add(new StateManager(state));
            }
            else
            {
                stateManager.Count += 1;
            }
        }

        /// <summary>
        /// Deactivates the specified state.
        /// </summary>
        /// <param name="state">The state.</param>
        public void Exclude(State state)
        {
            StateManager stateManager = GetStateManager(state);
            if (stateManager == null)
            {
                // Excluding a state that is not active throws instead of being ignored.
                throw new InvalidOperationException(
                    string.Format(CultureInfo.CurrentCulture, "State {0} not found.", state.Id));
            }
            else
            {
                if (stateManager.Count > 1)
                {
                    stateManager.Count -= 1;
                }
                else
                {
                    // The last Exclude removes the entry instead of keeping a zero count, so
                    // IsActive becomes false.
                    _states.Remove(stateManager);
                }
            }
        }

        private StateManager GetStateManager(State state)
        {
            foreach (StateManager s in _states)
            {
                if (string.Equals(s.State.Id, state.Id, StringComparison.Ordinal))
                {
                    return s;
                }
            }
            return null;
        }
        #endregion
    }
}
