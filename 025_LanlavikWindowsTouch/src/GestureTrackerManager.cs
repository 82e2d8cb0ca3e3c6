using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Windows.Touch
{
	/**
	 * Posts and tracks all GestureTrackers for specific input devices.
	 * State data is cleaned up on mouse up by and is managed by each GestureTracker.
	 * 
	 * This manager is responsible for passing mouse events and their behavior to
	 * GestureTracker.
	 */
	class GestureTrackerManager
	{
        /// <summary>
        /// Keyed by stylus device id, so simultaneous touches are tracked separately.
        /// </summary>
        private readonly Dictionary<int, GestureTracker> gestureTrackerMap;

        public GestureTrackerManager()
		{
            this.gestureTrackerMap = new Dictionary<int, GestureTracker>();
		}

        public Dictionary<int,GestureTracker> GetGestureTrackerMap()
        {
            return this.gestureTrackerMap;
        }

		#region Process Touch Event Logic

		/**
		 * Processes a Mouse Down event that has been routed to the installed level manager.
		 * 
		 * @param event Mouse event that has been routed
		 */
		public void Process_TouchDown(object sender, StylusEventArgs args)
		{
			// Positions are taken relative to the sender's parent, so down, move and up share one
			// coordinate frame. The sender must be a FrameworkElement.
			Point location = args.GetPosition((sender as FrameworkElement).Parent as FrameworkElement);
			GestureTracker tracker = this.GetGestureTracker(args.StylusDevice.Id);
            
			tracker.ProcessDown(location);
		}

		/**
		 * Processes a Mouse Move event that has been routed to the installed level manager.
		 * 
		 * @param event Mouse event that has been routed
		 */
		public void Process_TouchMove(object sender, StylusEventArgs args)
		{
			// GetGestureTracker creates a tracker when none exists, so a move without a prior down
			// starts a new stroke.
			GestureTracker tracker = this.GetGestureTracker(args.StylusDevice.Id);
			if(tracker == null){
				return;
			}

            Point location = args.GetPosition((sender as FrameworkElement).Parent as FrameworkElement);
            tracker.ProcessMove(location);
		}

		/**
		 * Processes a Mouse Up event that has been routed to the installed level manager.
		 * Handle resetting state; this is the best place to do this since all mouse events end.
		 * 
		 * @param event Mouse up event that has been routed
		 */
        public TypeGesture? Process_TouchUp(object sender, StylusEventArgs args)
        {
            Point location = args.GetPosition((sender as FrameworkElement).Parent as FrameworkElement);
            GestureTracker tracker = this.GetGestureTracker(args.StylusDevice.Id);
			if(tracker == null){
				return null;
			}

			// After interpreting, the entry is removed, so the next down with the same device id
			// starts an empty point list.
			TypeGesture gesture = tracker.ProcessUp(location);

			// cleanup this particular tracker
            this.gestureTrackerMap.Remove(args.StylusDevice.Id);

			return gesture;
		}
		#endregion

		/// <summary>
		/// Returns the stored tracker for this id, or creates, stores and returns a new one. It
		/// never returns null.
		/// </summary>
		internal GestureTracker GetGestureTracker(int deviceId)
		{
			GestureTracker tracker = null;
            if (this.gestureTrackerMap.TryGetValue(deviceId, out tracker))
				return tracker;
			

			if(tracker == null){
				tracker = new GestureTracker();
                this.gestureTrackerMap.Add(deviceId, tracker);
			}
            
			return tracker;
		}

        
	}
}
