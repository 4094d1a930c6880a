/*
 * Turns the events of one progression into bindable state for a single step. The constructor
 * attaches four handlers to the progression's Begin, ProgressChanged, Abort and Completed events,
 * and each handler writes the Running, Progress, Aborded or Completed properties. Every setter
 * raises PropertyChanged only when the value really changes, so a bound view is told once per
 * actual transition. The step supplies only the display text.
 */
using Ixsato.Core.Progress;
using Ixsato.Core.Step;

using System.ComponentModel;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels
{
    public class StepVM : INotifyPropertyChanged
    {
        #region Fields
        private bool _completed;

        private bool _aborted;

        private bool _running;

        private double _progress;

        /// <summary>
        /// Set once in the constructor; Text reads its Title on every get, so a null step makes
        /// Text throw on first read rather than at construction.
        /// </summary>
        private readonly IStep _step;
        private IProgression _progression;
        #endregion

        public StepVM(IStep step, IProgression progression)
        {
            // we need a step and a progressionmanager, that fits
            _step = step;
            Progression = progression;

            // A null progression is accepted, but then no handler is attached. The view model
            // stays at its defaults: not running, zero progress, neither aborted nor completed.
            if (progression != null)
            {
                progression.Begin += Progression_Begin;
                progression.ProgressChanged += Progression_ProgressChanged;
                progression.Abort += Progression_Abort;
                progression.Completed += Progression_Completed;
            }
        }

        #region Properties
        public IStep Step => _step;

        public IProgression Progression
        {
            get => _progression;
            private set => _progression = value;
        }
        public string Text => _step.Title;

        public double Progress
        {
            get => _progress;
            set
            {
                // Compares the doubles exactly, so any different value raises a notification, even
                // a tiny step, and a repeated report of the same value raises none.
                if (_progress != value)
                {
                    _progress = value;
                    OnPropertyChanged(nameof(Progress));
                }
            }
        }

        public bool Running
        {
            get => _running;
            set
            {
                if (_running != value)
                {
                    _running = value;
                    OnPropertyChanged(nameof(Running));
                }
            }
        }

        public bool Aborded
        {
            get => _aborted;
            set
            {
                if (_aborted != value)
                {
                    _aborted = value;
                    OnPropertyChanged(nameof(Aborded));
                }
            }
        }

        public bool Completed
        {
            get => _completed;
            set
            {
                if (_completed != value)
                {
                    _completed = value;
                    OnPropertyChanged(nameof(Completed));
                }
            }
        }
        #endregion

        #region Handler
        private void Progression_Begin(object sender, System.EventArgs e)
        {
            Running = true;
        }

        private void Progression_ProgressChanged(object sender, Ixsato.Core.Progress.ProgressChangedEventArgs e)
        {
            Progress = e.Progress;
        }

        /// <summary>
        /// Abort leaves Progress at its last reported value and does not clear Completed, so if
        /// both events fire, both flags end up true.
        /// </summary>
        private void Progression_Abort(object sender, ProgressAbortEventArgs e)
        {
            Running = false;
            Aborded = true;
        }

        /// <summary>
        /// Progress is not forced to a final value here; it keeps whatever the last ProgressChanged
        /// reported.
        /// </summary>
        private void Progression_Completed(object sender, System.EventArgs e)
        {
            Running = false;
            Completed = true;
        }
        #endregion

        #region INotifyPropertyChanged Member
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Several names can be announced in one call; with no names nothing is raised, and with no
        /// subscribers the null-conditional skips the invoke.
        /// </summary>
        private void OnPropertyChanged(params string[] propertiesNames)
        {
            foreach (string propertiesName in propertiesNames)
            {
                this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertiesName));
            }
        }
        #endregion
    }
}
