/*
 * Declares static delegate commands, each of which opens one modal input form for a breeding list
 * entry or a breeding event. Each command casts its parameter to IUIModule with "as", so any other
 * value reaches the form as null, and hands it to the form's constructor. Every form is created in
 * a using block, so it is disposed as soon as ShowDialog(false) returns. Only the two boar
 * commands first run the shared Cancel command with null arguments, and only the boar entry
 * command prepares a default value before the form opens.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Windows.Data.Internal;

using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Breeding
{
    public static class BreedingCommands
    {
        #region Commands
        // Commande - Ajouter une race
        public static readonly DelegateCommand AddBreedCommand = new DelegateCommand(AddBreedCommand_Execute);
        private static void AddBreedCommand_Execute(object parameter)
        {
            // The form is built with the module taken from the command parameter, and the using
            // block disposes it when the dialog closes.
            using (Lists.InputBreedForm inputBreedForm = new Lists.InputBreedForm(parameter as IUIModule))
            {
                inputBreedForm.ShowDialog(false);
            }
        }
        // Commande - Ajouter une cause de réforme
        public static readonly DelegateCommand AddCullingCauseCommand = new DelegateCommand(AddCullingCauseCommand_Execute);
        private static void AddCullingCauseCommand_Execute(object parameter)
        {
            using (Lists.InputCullingCauseForm inputCullingCauseForm = new Lists.InputCullingCauseForm(parameter as IUIModule))
            {
                inputCullingCauseForm.ShowDialog(false);
            }
        }
        // Commande - Ajouter un mode de couverture
        public static readonly DelegateCommand AddCoveringTypeCommand = new DelegateCommand(AddCoveringTypeCommand_Execute);
        private static void AddCoveringTypeCommand_Execute(object parameter)
        {
            using (Lists.InputCoveringTypeForm inputCoveringTypeForm = new Lists.InputCoveringTypeForm(parameter as IUIModule))
            {
                inputCoveringTypeForm.ShowDialog(false);
            }
        }
        // Commande - Ajouter une insémination verrat
        public static readonly DelegateCommand AddBoarAICommand = new DelegateCommand(AddBoarAICommand_Execute);
        private static void AddBoarAICommand_Execute(object parameter)
        {
            // Cancel runs with a null parameter and a null target before the boar AI form is
            // created, so it always finishes before the dialog appears.
            Lanlavik.Windows.Input.UICommands.Cancel.Execute(null, null);
            using (InputBoarAIForm inputBoarAIForm = new InputBoarAIForm(parameter as IUIModule))
            {
                inputBoarAIForm.ShowDialog(false);
            }
        }
        // Commande - Ajouter une entrée verrat
        public static readonly DelegateCommand AddBoarFarmCommand = new DelegateCommand(AddBoarFarmCommand_Execute);
        private static void AddBoarFarmCommand_Execute(object parameter)
        {
            Lanlavik.Windows.Input.UICommands.Cancel.Execute(null, null);
            // The module is kept in a local because here it is passed to the form together with
            // the default value built below.
            IUIModule module = parameter as IUIModule;

            // Pre initialisation du sexe pour simuler l'effet d'un nouvel onglet
            EntrySingleAddModeDefaultValue defaultValue = new EntrySingleAddModeDefaultValue();
            // Only Sex is preset, so for example the entry form opens with Sex.Male while its
            // other fields keep whatever the default value object starts with.
            defaultValue.Sex = Sex.Male;

            // Unlike the other commands, this form receives the prepared default value as well as
            // the module.
            using (InputBreedingEntryForm inputEntryBreedingForm = new InputBreedingEntryForm(module, defaultValue))
            {
                inputEntryBreedingForm.ShowDialog(false);
            }
        }
        // Commande - Ajouter une mortalité
        public static readonly DelegateCommand AddPigletMortalityCommand = new DelegateCommand(AddPigletMortalityCommand_Execute);
        private static void AddPigletMortalityCommand_Execute(object parameter)
        {
            using (Lists.InputPigletMortalityForm inputPigletMortalityForm = new Lists.InputPigletMortalityForm(parameter as IUIModule))
            {
                inputPigletMortalityForm.ShowDialog(false);
            }
        }
        #endregion Commands

    }
}
