/*
 * Drives the form that generates a batch of pen localizations under one room. Load reads the room
 * and seeds the current UIPenGenerator item from it, and OnInitialized hooks the manager's save
 * action so that Manager_SaveExecuted does the generation. On save, the room's existing children
 * are read, the requested codes already present are counted, and the user confirms. Then place
 * numbers and surfaces returned by the item's ancestry methods are merged, and new pens are built
 * with codes from LocalizationRule.GenerateNextPenCode; all of these are saved in one call. Every
 * step merges into one BusinessResult, whose outcome sets e.Success.
 */
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Localizations.InputPenGenerator;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using System;
using System.Windows;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Représente le module de saisie des loges
    /// </summary>
    public class InputPenGeneratorModule : POInputItemModule<UIPenGenerator, UIPenGeneratorView>
    {

        /// <summary>
        /// Charge le module.
        /// </summary>
        /// <param name="roomId">Identifiant de la loge.</param>
        public void Load(Guid roomId)
        {
            // A fresh item is moved in even when the room can't be read, so the form then shows an
            // empty item rather than the previous one.
            UIPenGenerator current = new UIPenGenerator();

            // Récupération de la loge
            BusinessResult<Localization> roomResult = InstanceFor<LocalizationDataProvider>().LoadLocalization(roomId);
            CheckBusinessResult(roomResult);
            // A successful load with a null Value leaves every field at its default, including
            // PenNumber.
            if (roomResult.IsSuccess && roomResult.Value!=null)
            {
                current.RoomId = roomResult.Value.Id;
                // A room with no parent gives Guid.Empty as BarnId.
                current.BarnId = roomResult.Value.ParentId.GetValueOrDefault();
                current.SubStageType = roomResult.Value.SubStageType;
                current.PenNumber = 1;
                current.Visible = true;
            }

            Manager.MoveCurrentTo(current);
        }

        /// <inheritDoc/>
        public override void OnInitialized()
        {
            base.OnInitialized();
            // Each save executed by the manager runs Manager_SaveExecuted, and that handler
            // decides e.Success.
            Manager.SaveExecuted += Manager_SaveExecuted;
        }

        /// <summary>
        /// Se produit une fois que l'action d'enregistrement est exécutée.
        /// </summary>
        /// <param name="sender">Expéditeur.</param>
        /// <param name="e">ExecutedEventArgs.</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult result = new BusinessResult();
            // A null RoomId becomes Guid.Empty here. The existing children are kept both for the
            // count and for the code check in the generation loop.
            BusinessResult<List<Localization>> localizationsResult = InstanceFor<LocalizationDataProvider>().LoadChilds(CurrentItem.RoomId.GetValueOrDefault(), false);
            result.Merge(localizationsResult);

            // On a failed load the flow goes to the last else, which reports the merged failure
            // and sets e.Success from it.
            if (localizationsResult.IsSuccess)
            {
                // Liste des loges existantes
                List<Localization> existingPens = localizationsResult.Value;
                // Détermine le nombre de loges déjà existantes
                int countExistingPens = LocalizationRule.GetExistingPenNumber(existingPens, CurrentItem.FirstPenCode, CurrentItem.PenNumber.GetValueOrDefault());
                // Vérifie le nombre de loges déjà existantes
                if (CurrentItem.PenNumber.GetValueOrDefault() - countExistingPens <= 0)
                {
                    // Toutes les loges existent déjà, pas d'ajout
                    DialogBox.ShowInformation("Core.Common.Localizations.Messages.AllPensAlreadyExist", countExistingPens);
                    // When there is nothing to add, the save still counts as a success and nothing
                    // is written.
                    e.Success = true;
                    return;
                }

                // Affichage de message de confirmation de génération des loges
                MessageBoxResult confirmation = MessageBoxResult.No;
                // With no existing pens, the message gets only the total count.
                if (countExistingPens == 0)
                {
                    confirmation = DialogBox.Confirm("Core.Common.Localizations.Messages.AddAllPensConfirm", CurrentItem.PenNumber.GetValueOrDefault());
                }
                else
                {
                    // Example: PenNumber 10 with 3 codes already present gives the arguments 3 and
                    // 7.
                    confirmation = DialogBox.Confirm("Core.Common.Localizations.Messages.AddOnlyUnknownPensConfirm", countExistingPens, CurrentItem.PenNumber.GetValueOrDefault() - countExistingPens);
                }

                // Traitement de génération des loges
                if (confirmation == MessageBoxResult.OK)
                {
                    // Liste des mises à jour
                    Dictionary<Guid, Localization> autocodedPlacesDico = new Dictionary<Guid, Localization>();

                    // Mise à jour des numéros de places des places
                    BusinessResult<List<Localization>> autoEditPlacesResult = CurrentItem.SetAncestryPlaceNumber();
                    result.Merge(autoEditPlacesResult);
                    // From here on, result.IsSuccess gates each step, so the first failure skips
                    // the remaining work and falls through to CheckBusinessResult.
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(autoEditPlacesResult.Value))
                    {
                        foreach (Localization place in autoEditPlacesResult.Value)
                        {
                            autocodedPlacesDico.Add(place.Id, place);
                        }
                    }

                    // Mise à jour de la surface des places
                    if (result.IsSuccess)
                    {
                        autoEditPlacesResult = CurrentItem.SetAncestrySurface();
                        result.Merge(autoEditPlacesResult);
                        if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(autoEditPlacesResult.Value))
                        {
                            foreach (Localization place in autoEditPlacesResult.Value)
                            {
                                // A localization returned by both passes keeps its first entry,
                                // and only Surface is copied from the surface pass, so both
                                // changes are saved on one object.
                                if (!autocodedPlacesDico.ContainsKey(place.Id))
                                {
                                    autocodedPlacesDico.Add(place.Id, place);
                                }
                                else
                                {
                                    autocodedPlacesDico[place.Id].Surface = place.Surface;
                                }
                            }
                        }
                    }

                    // Récupération de la loge sélectionnée
                    if (result.IsSuccess)
                    {
                        // The room is read again to copy its production unit, stage and
                        // grow-finish stage onto the new pens. If it is null, nothing is saved,
                        // not even the recomputed places, yet the result can still be a success.
                        BusinessResult<Localization> currentRoomResult = InstanceFor<LocalizationDataProvider>().LoadLocalization(CurrentItem.RoomId.GetValueOrDefault());
                        result.Merge(currentRoomResult);

                        if (currentRoomResult.IsSuccess && currentRoomResult.Value != null)
                        {
                            // Codes are matched with exact string equality.
                            List<string> existingPenCodes = existingPens.Select(pen => pen.Code).ToList();
                            List<Localization> newPens = new List<Localization>();
                            string newPenCode = CurrentItem.FirstPenCode;

                            // A null PenNumber makes the lifted comparison false, so no pen is
                            // created. Example: PenNumber 3 visits the first code and the next
                            // two, and codes already present are skipped but still advance.
                            for (int i = 0; i < CurrentItem.PenNumber; i++)
                            {
                                // Création d'une nouvelle loge que s'il n'en existe que pas déjà une avec le code
                                if (!existingPenCodes.Contains(newPenCode))
                                {
                                    Localization newPen = new Localization();

                                    newPen.Id = Guid.NewGuid();
                                    newPen.ProductionUnitId = currentRoomResult.Value.ProductionUnitId;
                                    newPen.ParentId = currentRoomResult.Value.Id;
                                    newPen.Code = newPenCode;
                                    newPen.StageType = currentRoomResult.Value.StageType;
                                    // The sub-stage comes from the item, not from the room.
                                    newPen.SubStageType = CurrentItem.SubStageType;
                                    newPen.GrowFinishStageType = currentRoomResult.Value.GrowFinishStageType;
                                    newPen.BuildingLocationType = BuildingLocationType.Pen;
                                    newPen.Surface = CurrentItem.Surface;
                                    newPen.PlaceNumber = CurrentItem.PlaceNumber;
                                    // A null Visible gives false.
                                    newPen.Visible = CurrentItem.Visible.GetValueOrDefault();

                                    // Ajout de la nouvelle loge
                                    newPens.Add(newPen);
                                }

                                // Calcul du nouveau code de la loge
                                newPenCode = LocalizationRule.GenerateNextPenCode(newPenCode);
                            }

                            // Ajout des loges autocodées
                            newPens.AddRange(autocodedPlacesDico.Values);

                            // New pens and the recomputed localizations go to the provider in a
                            // single save.
                            BusinessResult saveResult = InstanceFor<LocalizationDataProvider>().SaveLocalizations(newPens);
                            result.Merge(saveResult);
                        }
                    }
                    // Enregistrement
                    e.Success = CheckBusinessResult(result);
                }
                else
                {
                    // Any answer other than OK cancels the save.
                    e.Success = false;
                }
            }
            else
            {
                // Only the failed child load is in result here, so this reports it.
                e.Success = CheckBusinessResult(result);
            }
        }
    }
}
