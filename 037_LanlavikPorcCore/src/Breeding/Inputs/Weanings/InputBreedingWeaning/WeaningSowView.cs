using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputBreedingWeaning
{
    /// <summary>
    /// <para>Interface qui décrit la truie et les informations relatives à sa saillie et à son sevrage.</para>
    /// </summary>
    public class WeaningSowView : EntityViewBase<WeaningSow>
    {
        ///<summary>
        ///Libellé du dernier évènement antérieur de 'mise bas'/'abandon de gestation' de la truie
        ///</summary>
        public string LastEventKindDisplay
        {
            get
            {
                return BreederRule.GetLastEventKindLabel(
                    EntryDate.Value, 
                    LastEventLastParityDate, 
                    LastEventLastParityKind, 
                    LastEventLastParityNature, 
                    OutputDate);
            }
        }

        ///<summary>
        ///Retourne OverridePrefix si il n'y a pas encore d'événement, sinon retourne la parité précédente
        ///<br/>Ou le préfixe associet au type d'évènement
        ///</summary>
        public string LastEventParityDisplay
        {
            get
            {
                return SowRule.GetParityLabel
                    (
                        this.EntryParity.GetValueOrDefault(),
                        LastEventLastParityParity,
                        true
                    );
            }
        }

        ///<summary>
        ///S'il n'ya pas d'évènement antérieur, surcharge la date de min pour cet évènemement.
        ///<br/>Sinon surcharge la date du dernier évènement antérieur
        ///</summary>
        public DateTime? LastEventDateDisplay
        {
            get
            {
                return BreederRule.GetLastEventDate
                    (
                        this.EntryDate.Value,
                        LastEventLastParityDate,
                        OutputDate
                    );
            }
        }

        /// <summary>
        /// Accesseur sur l'identifiant
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
    return this.GetValue<System.Guid>(WeaningSowView.IdProperty);
}
            set
            {
    this.SetValue<System.Guid>(WeaningSowView.IdProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le numéro d'identification de la truie
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get
            {
    return this.GetValue<string>(WeaningSowView.RegisterNoProperty);
}
            set
            {
    this.SetValue<string>(WeaningSowView.RegisterNoProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur l'identifiant du lot de la truie
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BatchId
        {
            get
            {
    return this.GetValue<System.Nullable<System.Guid>>(WeaningSowView.BatchIdProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.Guid>>(WeaningSowView.BatchIdProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre entier qui définit le rang de la dernière mise bas de la truie en cours au démarrage de la bande (truie âgée, cyclée début)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Parity
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.ParityProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.ParityProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la date de naissance de la truie
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> BirthDate
        {
            get
            {
    return this.GetValue<System.Nullable<System.DateTime>>(WeaningSowView.BirthDateProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.DateTime>>(WeaningSowView.BirthDateProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la liste des identifiants des groupes/cases de truies stockés avant l'arrivée de la bande
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get
            {
    return this.GetValue<System.Collections.Generic.IList<System.Guid>>(WeaningSowView.SowsGroupIdsProperty);
}
            set
            {
    this.SetValue<System.Collections.Generic.IList<System.Guid>>(WeaningSowView.SowsGroupIdsProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la date d'entrée de la truie dans la bande
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EntryDate
        {
            get
            {
    return this.GetValue<System.Nullable<System.DateTime>>(WeaningSowView.EntryDateProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.DateTime>>(WeaningSowView.EntryDateProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la nature de l'évènement d'entrée de la truie dans la bande
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.BreedingEventNature EntryNature
        {
            get
            {
    return this.GetValue<Lanlavik.Porc.Core.Breeding.BreedingEventNature>(WeaningSowView.EntryNatureProperty);
}
            set
            {
    this.SetValue<Lanlavik.Porc.Core.Breeding.BreedingEventNature>(WeaningSowView.EntryNatureProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la parité de la truie à l'entrée dans la bande
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> EntryParity
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.EntryParityProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.EntryParityProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la date du dernier évènement de 'mise bas'/'abandon de gestation' antérieur à la date d'entrée dans la bande ou à la date de mise en lot chronologiquement la plus proche. 
        ///<br/>- Date dernier évènement {Mise bas/Abandon de gestation}
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastEventLastParityDate
        {
            get
            {
    return this.GetValue<System.Nullable<System.DateTime>>(WeaningSowView.LastEventLastParityDateProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.DateTime>>(WeaningSowView.LastEventLastParityDateProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le type du dernier évènement de 'mise bas'/'abandon de gestation' antérieur à la date d'entrée dans la bande ou à la date de mise en lot chronologiquement la plus proche. 
        ///<br/>- Type dernier évènement {Mise bas/Abandon de gestation}
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind> LastEventLastParityKind
        {
            get
            {
    return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(WeaningSowView.LastEventLastParityKindProperty);
}
            set
            {
    this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(WeaningSowView.LastEventLastParityKindProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la nature du dernier évènement de 'mise bas'/'abandon de gestation' antérieur à la date d'entrée dans la bande ou à la date de mise en lot chronologiquement la plus proche. 
        ///<br/>- Nature dernier évènement {Mise bas/Abandon de gestation}
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> LastEventLastParityNature
        {
            get
            {
    return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(WeaningSowView.LastEventLastParityNatureProperty);
}
            set
            {
    this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(WeaningSowView.LastEventLastParityNatureProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la parité du dernier évènement de 'mise bas'/'abandon de gestation' antérieur à la date d'entrée dans la bande ou à la date de mise en lot chronologiquement la plus proche. 
        ///<br/>- Parité dernier évènement {Mise bas/Abandon de gestation}
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> LastEventLastParityParity
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.LastEventLastParityParityProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.LastEventLastParityParityProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la date de sortie de la truie de la bande
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> OutputDate
        {
            get
            {
    return this.GetValue<System.Nullable<System.DateTime>>(WeaningSowView.OutputDateProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.DateTime>>(WeaningSowView.OutputDateProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur l'évènement de dernier Import Confirmation de gestation
        ///<br/>- Import
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LastEventId
        {
            get
            {
    return this.GetValue<System.Nullable<System.Guid>>(WeaningSowView.LastEventIdProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.Guid>>(WeaningSowView.LastEventIdProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la date du dernier évènement de l'élevage pour la truie.
        ///<br/>Date dernier évènement en élevage
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> LastEventDate
        {
            get
            {
    return this.GetValue<System.Nullable<System.DateTime>>(WeaningSowView.LastEventDateProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.DateTime>>(WeaningSowView.LastEventDateProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le type du dernier évènement de l'élevage pour la truie.
        ///<br/> Type dernier évènement en élevage
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind> LastEventKind
        {
            get
            {
    return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(WeaningSowView.LastEventKindProperty);
}
            set
            {
    this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(WeaningSowView.LastEventKindProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la nature du dernier évènement de l'élevage pour la truie.
        ///<br/> Nature dernier évènement en élevage
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> LastEventNature
        {
            get
            {
    return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(WeaningSowView.LastEventNatureProperty);
}
            set
            {
    this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(WeaningSowView.LastEventNatureProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la parité du dernier évènement de l'élevage pour la truie.
        ///<br/>- Parité dernier évènement en élevage
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> LastEventParity
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.LastEventParityProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.LastEventParityProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la localisation de la truie à la sortie de la bande
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LastEventLocalizationId
        {
            get
            {
    return this.GetValue<System.Nullable<System.Guid>>(WeaningSowView.LastEventLocalizationIdProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.Guid>>(WeaningSowView.LastEventLocalizationIdProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le champ marquant que la truie est envoyée à l'abattoir ou pas.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ToCull
        {
            get
            {
    return this.GetValue<System.Nullable<bool>>(WeaningSowView.ToCullProperty);
}
            set
            {
    this.SetValue<System.Nullable<bool>>(WeaningSowView.ToCullProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la date de sevrage de la truie
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> PartialWeaningDate
        {
            get
            {
    return this.GetValue<System.Nullable<System.DateTime>>(WeaningSowView.PartialWeaningDateProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.DateTime>>(WeaningSowView.PartialWeaningDateProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre de porcelets du lot de sevrage ayant servi a prélever la truie
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> PartialWeanedByNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.PartialWeanedByNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.PartialWeanedByNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre de porcelets du lot de sevrage de la truie
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> PartialWeanedOfNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.PartialWeanedOfNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.PartialWeanedOfNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre d'animaux adoptés par la truie
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> AdoptiveWeanedNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.AdoptiveWeanedNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.AdoptiveWeanedNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la localisation du lot de sevrage
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LocalizationId
        {
            get
            {
    return this.GetValue<System.Nullable<System.Guid>>(WeaningSowView.LocalizationIdProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.Guid>>(WeaningSowView.LocalizationIdProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la date du dernier évènement antérieur à l'évènement de sevrage
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> PreviousEventDate
        {
            get
            {
    return this.GetValue<System.Nullable<System.DateTime>>(WeaningSowView.PreviousEventDateProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.DateTime>>(WeaningSowView.PreviousEventDateProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le type du dernier évènement antérieur à l'évènement de sevrage
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind> PreviousEventKind
        {
            get
            {
    return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(WeaningSowView.PreviousEventKindProperty);
}
            set
            {
    this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>(WeaningSowView.PreviousEventKindProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la nature du dernier évènement antérieur à l'évènement de sevrage
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature> PreviousEventNature
        {
            get
            {
    return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(WeaningSowView.PreviousEventNatureProperty);
}
            set
            {
    this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>(WeaningSowView.PreviousEventNatureProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la date de la saillie
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> CoveringDate
        {
            get
            {
    return this.GetValue<System.Nullable<System.DateTime>>(WeaningSowView.CoveringDateProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.DateTime>>(WeaningSowView.CoveringDateProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la date d'abandon de gestation de la truie
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> AbortionDate
        {
            get
            {
    return this.GetValue<System.Nullable<System.DateTime>>(WeaningSowView.AbortionDateProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.DateTime>>(WeaningSowView.AbortionDateProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur l'identifiant
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> FarrowingId
        {
            get
            {
    return this.GetValue<System.Nullable<System.Guid>>(WeaningSowView.FarrowingIdProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.Guid>>(WeaningSowView.FarrowingIdProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la date de la mise bas
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FarrowingDate
        {
            get
            {
    return this.GetValue<System.Nullable<System.DateTime>>(WeaningSowView.FarrowingDateProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.DateTime>>(WeaningSowView.FarrowingDateProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur l'identifiant du lot de la mise bas
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> FarrowingBatchId
        {
            get
            {
    return this.GetValue<System.Nullable<System.Guid>>(WeaningSowView.FarrowingBatchIdProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.Guid>>(WeaningSowView.FarrowingBatchIdProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre de porcelets nés vivants de la truie
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> LivebornNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.LivebornNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.LivebornNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre de porcelets morts-nés de la portée à la mise bas par la truie courante
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> StillbornNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.StillbornNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.StillbornNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre de porcelets momifiés de la portée à la mise bas de la truie courante
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> MummifiedNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.MummifiedNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.MummifiedNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre de porcelets adoptés de la portée de la mise bas
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> AdoptedNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.AdoptedNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.AdoptedNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre de porcelets retirés de la portée à la mise bas
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> RemovedNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.RemovedNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.RemovedNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre de porcelets morts de la portée à la mise bas
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> DeadNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.DeadNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.DeadNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre de porcelets gardés de la portée à la mise bas
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> KeptNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.KeptNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.KeptNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre de porcelets tatoués de la portée à la mise bas
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> TattooingNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.TattooingNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.TattooingNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre de porcelets femelles tatoués de la portée à la mise bas
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> FemalesTattooingNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.FemalesTattooingNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.FemalesTattooingNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre de porcelets mâles tatoués de la portée à la mise bas
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> MalesTattooingNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.MalesTattooingNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.MalesTattooingNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur le nombre de porcelets morts-nés tatoués de la portée à la mise bas
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> StillbornsTattooingNumber
        {
            get
            {
    return this.GetValue<System.Nullable<int>>(WeaningSowView.StillbornsTattooingNumberProperty);
}
            set
            {
    this.SetValue<System.Nullable<int>>(WeaningSowView.StillbornsTattooingNumberProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la liste des valeurs de mortalité de la portées par cause à la mise-bas
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView> PigletMortalityValues
        {
            get
            {
    return this.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView>>(WeaningSowView.PigletMortalityValuesProperty);
}
        }

        /// <summary>
        /// Accesseur sur la liste des valeurs des remarques de la portée à la mise-bas
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView PigletRemarkValues
        {
            get
            {
    return this.GetValue<Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>(WeaningSowView.PigletRemarkValuesProperty);
}
        }

        /// <summary>
        /// Accesseur sur la date maximum des traitements médicaux des porcelets
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> MaxPigletHealthTreatmentDate
        {
            get
            {
    return this.GetValue<System.Nullable<System.DateTime>>(WeaningSowView.MaxPigletHealthTreatmentDateProperty);
}
            set
            {
    this.SetValue<System.Nullable<System.DateTime>>(WeaningSowView.MaxPigletHealthTreatmentDateProperty, value);
}
        }

        /// <summary>
        /// Accesseur sur la liste des traitements médicaux des porcelets
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Windows.Data.ListView<WeaningPigletHealthTreatmentView> PigletHealthTreatments
        {
            get
            {
    return this.GetValue<Lanlavik.Windows.Data.ListView<WeaningPigletHealthTreatmentView>>(WeaningSowView.PigletHealthTreatmentsProperty);
}
        }

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<WeaningSow, WeaningSowView> WeaningSowViewInstance = 
            new EntityInstanceProperty<WeaningSow, WeaningSowView>();

        /// <summary>
        /// Nom logique de la propriété 'Id'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Guid> IdProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Guid>("Id");

        /// <summary>
        /// Nom logique de la propriété 'RegisterNo'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, string> RegisterNoProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, string>("RegisterNo");

        /// <summary>
        /// Nom logique de la propriété 'BatchId'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.Guid>> BatchIdProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.Guid>>("BatchId");

        /// <summary>
        /// Nom logique de la propriété 'Parity'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> ParityProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("Parity");

        /// <summary>
        /// Nom logique de la propriété 'BirthDate'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>> BirthDateProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>>("BirthDate");

        /// <summary>
        /// Nom logique de la propriété 'SowsGroupIds'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<WeaningSow, WeaningSowView, System.Guid> SowsGroupIdsProperty = 
            new EntityListPrimitiveProperty<WeaningSow, WeaningSowView, System.Guid>("SowsGroupIds");

        /// <summary>
        /// Nom logique de la propriété 'EntryDate'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>> EntryDateProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>>("EntryDate");

        /// <summary>
        /// Nom logique de la propriété 'EntryNature'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, Lanlavik.Porc.Core.Breeding.BreedingEventNature> EntryNatureProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, Lanlavik.Porc.Core.Breeding.BreedingEventNature>("EntryNature");

        /// <summary>
        /// Nom logique de la propriété 'EntryParity'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> EntryParityProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("EntryParity");

        /// <summary>
        /// Nom logique de la propriété 'LastEventLastParityDate'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>> LastEventLastParityDateProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>>("LastEventLastParityDate");

        /// <summary>
        /// Nom logique de la propriété 'LastEventLastParityKind'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>> LastEventLastParityKindProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("LastEventLastParityKind");

        /// <summary>
        /// Nom logique de la propriété 'LastEventLastParityNature'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> LastEventLastParityNatureProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("LastEventLastParityNature");

        /// <summary>
        /// Nom logique de la propriété 'LastEventLastParityParity'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> LastEventLastParityParityProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("LastEventLastParityParity");

        /// <summary>
        /// Nom logique de la propriété 'OutputDate'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>> OutputDateProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>>("OutputDate");

        /// <summary>
        /// Nom logique de la propriété 'LastEventId'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.Guid>> LastEventIdProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.Guid>>("LastEventId");

        /// <summary>
        /// Nom logique de la propriété 'LastEventDate'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>> LastEventDateProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>>("LastEventDate");

        /// <summary>
        /// Nom logique de la propriété 'LastEventKind'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>> LastEventKindProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("LastEventKind");

        /// <summary>
        /// Nom logique de la propriété 'LastEventNature'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> LastEventNatureProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("LastEventNature");

        /// <summary>
        /// Nom logique de la propriété 'LastEventParity'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> LastEventParityProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("LastEventParity");

        /// <summary>
        /// Nom logique de la propriété 'LastEventLocalizationId'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.Guid>> LastEventLocalizationIdProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.Guid>>("LastEventLocalizationId");

        /// <summary>
        /// Nom logique de la propriété 'ToCull'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<bool>> ToCullProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<bool>>("ToCull");

        /// <summary>
        /// Nom logique de la propriété 'PartialWeaningDate'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>> PartialWeaningDateProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>>("PartialWeaningDate");

        /// <summary>
        /// Nom logique de la propriété 'PartialWeanedByNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> PartialWeanedByNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("PartialWeanedByNumber");

        /// <summary>
        /// Nom logique de la propriété 'PartialWeanedOfNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> PartialWeanedOfNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("PartialWeanedOfNumber");

        /// <summary>
        /// Nom logique de la propriété 'AdoptiveWeanedNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> AdoptiveWeanedNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("AdoptiveWeanedNumber");

        /// <summary>
        /// Nom logique de la propriété 'LocalizationId'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.Guid>> LocalizationIdProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.Guid>>("LocalizationId");

        /// <summary>
        /// Nom logique de la propriété 'PreviousEventDate'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>> PreviousEventDateProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>>("PreviousEventDate");

        /// <summary>
        /// Nom logique de la propriété 'PreviousEventKind'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>> PreviousEventKindProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventKind>>("PreviousEventKind");

        /// <summary>
        /// Nom logique de la propriété 'PreviousEventNature'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>> PreviousEventNatureProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<Lanlavik.Porc.Core.Breeding.BreedingEventNature>>("PreviousEventNature");

        /// <summary>
        /// Nom logique de la propriété 'CoveringDate'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>> CoveringDateProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>>("CoveringDate");

        /// <summary>
        /// Nom logique de la propriété 'AbortionDate'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>> AbortionDateProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>>("AbortionDate");

        /// <summary>
        /// Nom logique de la propriété 'FarrowingId'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.Guid>> FarrowingIdProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.Guid>>("FarrowingId");

        /// <summary>
        /// Nom logique de la propriété 'FarrowingDate'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>> FarrowingDateProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>>("FarrowingDate");

        /// <summary>
        /// Nom logique de la propriété 'FarrowingBatchId'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.Guid>> FarrowingBatchIdProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.Guid>>("FarrowingBatchId");

        /// <summary>
        /// Nom logique de la propriété 'LivebornNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> LivebornNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("LivebornNumber");

        /// <summary>
        /// Nom logique de la propriété 'StillbornNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> StillbornNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("StillbornNumber");

        /// <summary>
        /// Nom logique de la propriété 'MummifiedNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> MummifiedNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("MummifiedNumber");

        /// <summary>
        /// Nom logique de la propriété 'AdoptedNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> AdoptedNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("AdoptedNumber");

        /// <summary>
        /// Nom logique de la propriété 'RemovedNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> RemovedNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("RemovedNumber");

        /// <summary>
        /// Nom logique de la propriété 'DeadNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> DeadNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("DeadNumber");

        /// <summary>
        /// Nom logique de la propriété 'KeptNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> KeptNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("KeptNumber");

        /// <summary>
        /// Nom logique de la propriété 'TattooingNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> TattooingNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("TattooingNumber");

        /// <summary>
        /// Nom logique de la propriété 'FemalesTattooingNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> FemalesTattooingNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("FemalesTattooingNumber");

        /// <summary>
        /// Nom logique de la propriété 'MalesTattooingNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> MalesTattooingNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("MalesTattooingNumber");

        /// <summary>
        /// Nom logique de la propriété 'StillbornsTattooingNumber'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>> StillbornsTattooingNumberProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<int>>("StillbornsTattooingNumber");

        /// <summary>
        /// Nom logique de la propriété 'PigletMortalityValues'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<WeaningSow, WeaningSowView, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView> PigletMortalityValuesProperty = 
            new EntityListProperty<WeaningSow, WeaningSowView, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue, Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValueView>("PigletMortalityValues");

        /// <summary>
        /// Nom logique de la propriété 'PigletRemarkValues'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<WeaningSow, WeaningSowView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> PigletRemarkValuesProperty = 
            new EntityReferenceProperty<WeaningSow, WeaningSowView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("PigletRemarkValues");

        /// <summary>
        /// Nom logique de la propriété 'MaxPigletHealthTreatmentDate'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>> MaxPigletHealthTreatmentDateProperty = 
            new EntityValueProperty<WeaningSow, WeaningSowView, System.Nullable<System.DateTime>>("MaxPigletHealthTreatmentDate");

        /// <summary>
        /// Nom logique de la propriété 'PigletHealthTreatments'
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<WeaningSow, WeaningSowView, WeaningPigletHealthTreatment, WeaningPigletHealthTreatmentView> PigletHealthTreatmentsProperty = 
            new EntityListProperty<WeaningSow, WeaningSowView, WeaningPigletHealthTreatment, WeaningPigletHealthTreatmentView>("PigletHealthTreatments");
    }
}
