using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Licence.ActivationProcess;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
    /// <summary>
    /// The activation key typed in the activation wizard, in its four parts.
    /// </summary>
    public class ActivationKeyEntry
    {
        public string PartOne { get; set; }
        public string PartTwo { get; set; }
        public string PartThree { get; set; }
        public string PartFour { get; set; }
    }

    /// <summary>
    /// Module of the licence activation wizard: the install key of the licence is shown (and the licence may be
    /// activated online when the licensing service is reached), then the activation key given for it is typed and
    /// the licence activated with it by the activation process (<see cref="DataProvider"/>).
    /// </summary>
    public class ActivationModule : UIItemModule<ActivationKeyEntry>
    {
        /// <summary>
        /// Step showing the install key.
        /// </summary>
        public static readonly WizardStepId InstallKeyStep = new WizardStepId("InstallKey");

        /// <summary>
        /// Step where the activation key is typed.
        /// </summary>
        public static readonly WizardStepId ActivationKeyStep = new WizardStepId("ActivationKey");

        public ActivationModule()
        {
            WizardManager = new WizardManager();
            // Runs before the form's handler of the same event, which ends the wizard.
            WizardManager.FinishExecuted += WizardManager_FinishExecuted;
        }

        /// <summary>
        /// The wizard's steps.
        /// </summary>
        public WizardManager WizardManager { get; private set; }

        /// <summary>
        /// The activation process of the licence.
        /// </summary>
        public IActivationProvider DataProvider { get; set; }

        /// <summary>
        /// The install key, in its parts.
        /// </summary>
        public string[] InstallKeyParts
        {
            get { return DataProvider == null ? new string[0] : DataProvider.ToStrings(DataProvider.InstallKey); }
        }

        /// <summary>
        /// Whether the licence was activated.
        /// </summary>
        public bool IsActivated { get; private set; }

        private WizardStepId CurrentStepId
        {
            get { return WizardManager.CurrentStep == null ? null : WizardManager.CurrentStep.Id; }
        }

        private byte[] TypedActivationKey
        {
            get
            {
                ActivationKeyEntry entry = CurrentEntity;
                if (entry == null)
                {
                    return null;
                }
                string[] parts = { entry.PartOne, entry.PartTwo, entry.PartThree, entry.PartFour };
                return parts.Any(string.IsNullOrEmpty) ? null : DataProvider.FromString(parts);
            }
        }

        public void GotoNextStep()
        {
            WizardManager.GotoStep(CurrentStepId == null ? InstallKeyStep : ActivationKeyStep);
        }

        public bool CanGotoNextStep()
        {
            return CurrentStepId == null || CurrentStepId == InstallKeyStep;
        }

        public bool CanStepBackward()
        {
            return CurrentStepId == ActivationKeyStep;
        }

        /// <summary>
        /// The activation key can be sent once all its parts are typed and it matches the install key.
        /// </summary>
        public bool CanFinish()
        {
            if (CurrentStepId != ActivationKeyStep || DataProvider == null)
            {
                return false;
            }
            byte[] activationKey = TypedActivationKey;
            return activationKey != null && DataProvider.CheckActivationKey(activationKey);
        }

        public bool CanCancel()
        {
            return true;
        }

        /// <summary>
        /// Leaves the wizard without activating: the licence stays as the licence check found it.
        /// </summary>
        public bool CancelActivation()
        {
            CancelEdit();
            return true;
        }

        /// <summary>
        /// Activates the licence with the typed key when the wizard ends; a refusal is shown.
        /// </summary>
        private void WizardManager_FinishExecuted(object sender, WizardFinishEventArgs e)
        {
            byte[] activationKey = TypedActivationKey;
            if (DataProvider == null || activationKey == null)
            {
                return;
            }

            BusinessResult br;
            IsActivated = DataProvider.Activate(activationKey, out br);
            if (!IsActivated)
            {
                UIBusinessResultHelper.ShowViolations(br, false);
            }
        }
    }
}
