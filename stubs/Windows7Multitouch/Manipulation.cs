// Stand-in for the Windows 7 Multitouch .NET Interop library (Windows7.Multitouch, Windows7.Multitouch.Manipulation,
// Windows7.Multitouch.WPF): the manipulation and inertia processors over the native Windows 7 manipulation API are
// written here in managed code, for translations only (what the touch scrolling asks for).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Threading;

namespace Windows7.Multitouch
{
    /// <summary>A two-dimensional vector of floats.</summary>
    public struct VectorF
    {
        /// <summary>A vector.</summary>
        public VectorF(float x, float y)
            : this()
        {
            X = x;
            Y = y;
        }

        /// <summary>The horizontal part.</summary>
        public float X { get; set; }

        /// <summary>The vertical part.</summary>
        public float Y { get; set; }

        /// <summary>The vector's length.</summary>
        public float Length
        {
            get { return (float)Math.Sqrt(X * X + Y * Y); }
        }
    }

    /// <summary>A timer driving inertia.</summary>
    public interface IGUITimer
    {
        /// <summary>Time between ticks.</summary>
        TimeSpan Interval { get; set; }

        /// <summary>Raised at each tick.</summary>
        event EventHandler Tick;

        /// <summary>Starts ticking.</summary>
        void Start();

        /// <summary>Stops ticking.</summary>
        void Stop();
    }
}

namespace Windows7.Multitouch.WPF
{
    using Windows7.Multitouch;

    /// <summary>Makes the WPF pieces of the library.</summary>
    public static class Factory
    {
        /// <summary>A timer ticking on the current dispatcher.</summary>
        public static IGUITimer CreateTimer()
        {
            return new DispatcherGuiTimer();
        }

        private sealed class DispatcherGuiTimer : IGUITimer
        {
            private readonly DispatcherTimer _timer = new DispatcherTimer();

            public DispatcherGuiTimer()
            {
                _timer.Tick += (s, e) => Tick?.Invoke(this, EventArgs.Empty);
            }

            public TimeSpan Interval
            {
                get { return _timer.Interval; }
                set { _timer.Interval = value; }
            }

            public event EventHandler Tick;

            public void Start()
            {
                _timer.Start();
            }

            public void Stop()
            {
                _timer.Stop();
            }
        }
    }

    /// <summary>Conversions between WPF and System.Drawing points.</summary>
    public static class PointUtil
    {
        /// <summary>The point as a System.Drawing point.</summary>
        public static PointF ToDrawingPointF(this System.Windows.Point point)
        {
            return new PointF((float)point.X, (float)point.Y);
        }
    }
}

namespace Windows7.Multitouch.Manipulation
{
    using Windows7.Multitouch;

    /// <summary>The manipulations a processor follows.</summary>
    [Flags]
    public enum ProcessorManipulations
    {
        NONE = 0,
        TRANSLATE_X = 0x1,
        TRANSLATE_Y = 0x2,
        SCALE = 0x4,
        ROTATE = 0x8,
        ALL = 0xF,
    }

    /// <summary>Data of the start of a manipulation.</summary>
    public class ManipulationStartedEventArgs : EventArgs
    {
        /// <summary>Event data for a manipulation starting at <paramref name="location"/>.</summary>
        public ManipulationStartedEventArgs(PointF location)
        {
            Location = location;
        }

        /// <summary>Where the manipulation started.</summary>
        public PointF Location { get; private set; }
    }

    /// <summary>Data of a step of a manipulation.</summary>
    public class ManipulationDeltaEventArgs : EventArgs
    {
        /// <summary>Event data for a step.</summary>
        public ManipulationDeltaEventArgs(PointF location, SizeF translationDelta, SizeF cumulativeTranslation)
        {
            Location = location;
            TranslationDelta = translationDelta;
            CumulativeTranslation = cumulativeTranslation;
        }

        /// <summary>Where the contacts' centre is.</summary>
        public PointF Location { get; private set; }

        /// <summary>The move of this step.</summary>
        public SizeF TranslationDelta { get; private set; }

        /// <summary>The move since the start.</summary>
        public SizeF CumulativeTranslation { get; private set; }
    }

    /// <summary>Data of the end of a manipulation.</summary>
    public class ManipulationCompletedEventArgs : EventArgs
    {
        /// <summary>Event data for an end at <paramref name="location"/>.</summary>
        public ManipulationCompletedEventArgs(PointF location, SizeF totalTranslation)
        {
            Location = location;
            TotalTranslation = totalTranslation;
        }

        /// <summary>Where the manipulation ended.</summary>
        public PointF Location { get; private set; }

        /// <summary>The move from start to end.</summary>
        public SizeF TotalTranslation { get; private set; }
    }

    /// <summary>Data given before inertia starts; inertia can be cancelled.</summary>
    public class BeforeInertiaEventArgs : EventArgs
    {
        /// <summary>Whether the inertia is not to run.</summary>
        public bool CancelInertia { get; set; }
    }

    /// <summary>How the movement goes on after the contacts are lifted.</summary>
    public class InertiaParameters
    {
        /// <summary>Time between inertia steps, in 100-nanosecond units.</summary>
        public int InertiaTimerInterval { get; set; }

        /// <summary>At most this many steps.</summary>
        public int MaxInertiaSteps { get; set; }

        /// <summary>Velocity at the start, in pixels per millisecond.</summary>
        public VectorF InitialVelocity { get; set; }

        /// <summary>Deceleration, in pixels per square millisecond.</summary>
        public float DesiredDeceleration { get; set; }
    }

    /// <summary>Follows the contacts' moves as translations, and goes on with inertia once they are lifted.</summary>
    public class ManipulationInertiaProcessor : IDisposable
    {
        private readonly ProcessorManipulations _manipulations;
        private readonly IGUITimer _timer;
        private readonly Dictionary<uint, PointF> _contacts = new Dictionary<uint, PointF>();
        private readonly Stopwatch _clock = new Stopwatch();
        private PointF _centre;
        private SizeF _cumulative;
        private long _lastMoveTime;
        private VectorF _inertiaVelocity;
        private int _inertiaSteps;
        private bool _inManipulation;

        /// <summary>A processor following <paramref name="manipulations"/>, its inertia driven by <paramref name="timer"/>.</summary>
        public ManipulationInertiaProcessor(ProcessorManipulations manipulations, IGUITimer timer)
        {
            _manipulations = manipulations;
            _timer = timer;
            _timer.Tick += InertiaTick;
            InertiaProcessor = new InertiaParameters { InertiaTimerInterval = 150000, MaxInertiaSteps = 100, DesiredDeceleration = 0.001f };
        }

        /// <summary>Raised when a first contact is down.</summary>
        public event EventHandler<ManipulationStartedEventArgs> ManipulationStarted;

        /// <summary>Raised at each move (contacts or inertia).</summary>
        public event EventHandler<ManipulationDeltaEventArgs> ManipulationDelta;

        /// <summary>Raised when the manipulation (and its inertia) ended.</summary>
        public event EventHandler<ManipulationCompletedEventArgs> ManipulationCompleted;

        /// <summary>Raised when the last contact is lifted, before inertia.</summary>
        public event EventHandler<BeforeInertiaEventArgs> BeforeInertia;

        /// <summary>The inertia's parameters, read when it starts.</summary>
        public InertiaParameters InertiaProcessor { get; private set; }

        /// <summary>The current velocity, in pixels per millisecond.</summary>
        public VectorF Velocity { get; private set; }

        /// <summary>A contact is down.</summary>
        public void ProcessDown(uint id, PointF location)
        {
            StopInertia();
            _contacts[id] = location;
            if (!_inManipulation)
            {
                _inManipulation = true;
                _centre = location;
                _cumulative = SizeF.Empty;
                Velocity = new VectorF();
                _clock.Restart();
                _lastMoveTime = 0;
                ManipulationStarted?.Invoke(this, new ManipulationStartedEventArgs(location));
            }
            else
            {
                _centre = Centre();
            }
        }

        /// <summary>A contact moved.</summary>
        public void ProcessMove(uint id, PointF location)
        {
            if (!_contacts.ContainsKey(id))
                return;
            _contacts[id] = location;
            PointF centre = Centre();
            var delta = Filter(new SizeF(centre.X - _centre.X, centre.Y - _centre.Y));
            _centre = centre;
            long now = _clock.ElapsedMilliseconds;
            long elapsed = Math.Max(1, now - _lastMoveTime);
            _lastMoveTime = now;
            Velocity = new VectorF(delta.Width / elapsed, delta.Height / elapsed);
            Move(delta);
        }

        /// <summary>A contact is lifted; the last one ends the manipulation, which inertia may carry on.</summary>
        public void ProcessUp(uint id, PointF location)
        {
            if (!_contacts.ContainsKey(id))
                return;
            ProcessMove(id, location);
            _contacts.Remove(id);
            if (_contacts.Count > 0)
            {
                _centre = Centre();
                return;
            }
            var args = new BeforeInertiaEventArgs();
            BeforeInertia?.Invoke(this, args);
            if (args.CancelInertia || !_inManipulation)
                return;
            _inertiaVelocity = InertiaProcessor.InitialVelocity;
            _inertiaSteps = 0;
            _timer.Interval = TimeSpan.FromTicks(Math.Max(1, InertiaProcessor.InertiaTimerInterval));
            _timer.Start();
        }

        /// <summary>Ends the manipulation now.</summary>
        public void CompleteManipulation()
        {
            StopInertia();
            _contacts.Clear();
            if (!_inManipulation)
                return;
            _inManipulation = false;
            ManipulationCompleted?.Invoke(this, new ManipulationCompletedEventArgs(_centre, _cumulative));
        }

        /// <summary>Stops the inertia and lets the timer go.</summary>
        public void Dispose()
        {
            _timer.Stop();
            _timer.Tick -= InertiaTick;
            _contacts.Clear();
        }

        private void InertiaTick(object sender, EventArgs e)
        {
            float milliseconds = (float)TimeSpan.FromTicks(Math.Max(1, InertiaProcessor.InertiaTimerInterval)).TotalMilliseconds;
            float speed = _inertiaVelocity.Length;
            float slowed = Math.Max(0, speed - InertiaProcessor.DesiredDeceleration * milliseconds);
            _inertiaSteps++;
            if (slowed <= 0 || _inertiaSteps > InertiaProcessor.MaxInertiaSteps)
            {
                CompleteManipulation();
                return;
            }
            _inertiaVelocity = new VectorF(_inertiaVelocity.X * slowed / speed, _inertiaVelocity.Y * slowed / speed);
            Velocity = _inertiaVelocity;
            var delta = Filter(new SizeF(_inertiaVelocity.X * milliseconds, _inertiaVelocity.Y * milliseconds));
            _centre = new PointF(_centre.X + delta.Width, _centre.Y + delta.Height);
            Move(delta);
        }

        private void Move(SizeF delta)
        {
            _cumulative = new SizeF(_cumulative.Width + delta.Width, _cumulative.Height + delta.Height);
            ManipulationDelta?.Invoke(this, new ManipulationDeltaEventArgs(_centre, delta, _cumulative));
        }

        private SizeF Filter(SizeF delta)
        {
            return new SizeF((_manipulations & ProcessorManipulations.TRANSLATE_X) != 0 ? delta.Width : 0,
                             (_manipulations & ProcessorManipulations.TRANSLATE_Y) != 0 ? delta.Height : 0);
        }

        private PointF Centre()
        {
            float x = 0, y = 0;
            foreach (PointF p in _contacts.Values)
            {
                x += p.X;
                y += p.Y;
            }
            return _contacts.Count == 0 ? _centre : new PointF(x / _contacts.Count, y / _contacts.Count);
        }

        private void StopInertia()
        {
            _timer.Stop();
        }
    }
}
