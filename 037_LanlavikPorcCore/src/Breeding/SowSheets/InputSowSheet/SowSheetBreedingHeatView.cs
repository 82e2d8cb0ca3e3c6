/*
 * Shows a sow-sheet heat event with a heat icon and a detail label, and supplies today as the
 * default heat date. A static constructor wires validation of the shared instance property so that
 * SowSheetRule.CheckBreedingHeat judges the view's entity and CheckBusinessResult receives the
 * outcome.
 */
using System;
using System.Windows.Media;
using Lanlavik.Data;
using Lanlavik.Progiciel;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet;
using System.Windows;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    public class SowSheetBreedingHeatView : SowSheetBreedingEventView<SowSheetBreedingHeat>
    {
        public static readonly EntityInstanceProperty<SowSheetBreedingHeat, SowSheetBreedingHeatView> SowSheetBreedingHeatViewInstance = new EntityInstanceProperty<SowSheetBreedingHeat, SowSheetBreedingHeatView>();

        [DependOn("Kind")]
        public override DrawingImage EventImage
        {
            // The cast exposes WPF's FindResource; "as" gives null when the resource is not a
            // DrawingImage.
            get { return ((System.Windows.Application)Lanlavik.Progiciel.Windows.Application.Current).FindResource("IconeChaleur") as DrawingImage; }
        }

        public string DetailLabel
        {
            // Rebuilt from UpdatingEntity on every read.
            get { return SowSheetRule.GetBreedingEventDetailLabel(UpdatingEntity, string.Empty, false); }
        }

        static public DateTime HeatDateInit
        {
            // Today carries no time part, so the default is midnight of the local current day.
            get { return System.DateTime.Today; }
        }

        static SowSheetBreedingHeatView()
        {
            // A static constructor runs once per type, so the handler is attached only once.
            SowSheetBreedingHeatViewInstance.Validating += SowSheetBreedingHeatViewInstance_Validating;
        }

        static void SowSheetBreedingHeatViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowSheetBreedingHeat, SowSheetBreedingHeatView> e)
        {
            // The heat checked and the check's result both come from the view carried by the event.
            e.EntityView.CheckBusinessResult(SowSheetRule.CheckBreedingHeat(e.EntityView.UpdatingEntity));
        }
    }
}
