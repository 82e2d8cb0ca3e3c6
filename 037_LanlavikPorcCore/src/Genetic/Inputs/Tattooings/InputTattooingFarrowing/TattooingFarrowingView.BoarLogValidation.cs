using System;
using System.Linq;
using System.Transactions;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing
{
	public partial class TattooingFarrowingView
	{
		/// <summary>
		/// Méthode exécutée après la modification d'une propriété de cette instance de vue
		/// </summary>
		/// <param name="e">Evènement correspondant</param>
		protected override void OnEntityInstancePropertyValidating(EntityInstancePropertyValidatingEventArgs<TattooingFarrowing, EntityViewBase<TattooingFarrowing>> e)
		{

			// le boar 1 a changé
			if(e.PropertyDescription == TattooingFarrowingView.BoarId1Property)
				this.AddToListTattooingsOnLoggerBoar1(this.BoarId1);

			// le boar 2 a changé
			if(e.PropertyDescription == TattooingFarrowingView.BoarId2Property)
				this.AddToListTattooingsOnLoggerBoar2(this.BoarId2);

			// le boar 3 a changé
			if(e.PropertyDescription == TattooingFarrowingView.BoarId3Property)
				this.AddToListTattooingsOnLoggerBoar3(this.BoarId3);

			// le boar 4 a changé
			if(e.PropertyDescription == TattooingFarrowingView.BoarId4Property)
				this.AddToListTattooingsOnLoggerBoar4(this.BoarId4);

			// The male tattooing list is already synchronised with the changed boar before the
			// base handler runs.
			base.OnEntityInstancePropertyValidating(e);

		}

		/// <summary>
		/// Keeps exactly one male tattooing per boar slot in step with BoarId4. The TattooingType
		/// value MaleRecord4 is the only link between the slot and its record.
		/// </summary>
		private void AddToListTattooingsOnLoggerBoar4(Guid? boarId4)
		{
			// le boar a été supprimé, il faut supprimer le tatouage correspondant s'il existe
			if(boarId4 == null)
			{
				// A cleared boar removes every record of this type, duplicates included. It does
				// nothing when none exists.
				this.MalesTattooings.RemoveAll(tt => tt.TattooingType == (int) TattooingType.MaleRecord4);
				return;
			}

			// le boar a été ajouté ou modifié
			TattooingView tattooingBoar4Existante = this.MalesTattooings.FirstOrDefault(tt => tt.TattooingType == (int) TattooingType.MaleRecord4);
			// Si le tatouage existe déjà, met à jour l'identifiant du boar
			if(tattooingBoar4Existante != null)
				tattooingBoar4Existante.BoarId = boarId4;
			else
			{
				// Ajout du tatouage correspondant au boar 4
				TattooingView tBoar4 = new TattooingView();
				// This type is the lookup key used above, so a later change to BoarId4 finds and
				// updates this record instead of adding a second one.
				tBoar4.TattooingType = (int) TattooingType.MaleRecord4;
				tBoar4.BoarId = boarId4;
				// The breed is copied only when the record is created. Updating an existing record
				// changes BoarId alone, so a later edit of BreedIdBoar4 does not reach it.
				if(BreedIdBoar4 != null)
					tBoar4.BreedId = BreedIdBoar4;

				// Note: il ne faut pas ajouter d'id correspondant a un compte rendu saillie, car ce 
				// genre de tatouage n'est pas lié en base via une table de jointure avec un compte rendu saillie.
				// Voir PORC-2255 pour plus de détail.

				MalesTattooings.Add(tBoar4);
			}
		}

		/// <summary>
		/// Same rule as for boar 4, for slot 3 and TattooingType MaleRecord3.
		/// </summary>
		private void AddToListTattooingsOnLoggerBoar3(Guid? boarId3)
		{
			// le boar a été supprimé, il faut supprimer le tatouage correspondant s'il existe
			if(boarId3 == null)
			{
				// Clearing boar 3 drops all MaleRecord3 entries, or none if absent.
				this.MalesTattooings.RemoveAll(tt => tt.TattooingType == (int) TattooingType.MaleRecord3);
				return;
			}

			// le boar a été ajouté ou modifié
			TattooingView tattooingBoar3Existante = this.MalesTattooings.FirstOrDefault(tt => tt.TattooingType == (int) TattooingType.MaleRecord3);
			// Si le tatouage existe déjà, met à jour l'identifiant du boar
			if(tattooingBoar3Existante != null)
				tattooingBoar3Existante.BoarId = boarId3;
			else
			{
				// Ajout du tatouage correspondant au boar 3
				TattooingView tBoar3 = new TattooingView();
				tBoar3.TattooingType = (int) TattooingType.MaleRecord3;
				tBoar3.BoarId = boarId3;
				// BreedIdBoar3 is read only here at creation, never on update.
				if(BreedIdBoar3 != null)
					tBoar3.BreedId = BreedIdBoar3;

				// Note: il ne faut pas ajouter d'id correspondant a un compte rendu saillie, car ce 
				// genre de tatouage n'est pas lié en base via une table de jointure avec un compte rendu saillie.
				// Voir PORC-2255 pour plus de détail.

				MalesTattooings.Add(tBoar3);
			}
		}

		/// <summary>
		/// Same rule as for boar 4, for slot 2 and TattooingType MaleRecord2.
		/// </summary>
		private void AddToListTattooingsOnLoggerBoar2(Guid? boarId2)
		{
			// le boar a été supprimé, il faut supprimer le tatouage correspondant s'il existe
			if(boarId2 == null)
			{
				// Clearing boar 2 drops all MaleRecord2 entries, or none if absent.
				this.MalesTattooings.RemoveAll(tt => tt.TattooingType == (int) TattooingType.MaleRecord2);
				return;
			}

			// le boar a été ajouté ou modifié
			TattooingView tattooingBoar2Existante = this.MalesTattooings.FirstOrDefault(tt => tt.TattooingType == (int) TattooingType.MaleRecord2);
			// Si le tatouage existe déjà, met à jour l'identifiant du boar
			if(tattooingBoar2Existante != null)
				tattooingBoar2Existante.BoarId = boarId2;
			else
			{
				// Ajout du tatouage correspondant au boar 2
				TattooingView tBoar2 = new TattooingView();
				tBoar2.TattooingType = (int) TattooingType.MaleRecord2;
				tBoar2.BoarId = boarId2;
				// BreedIdBoar2 is read only here at creation, never on update.
				if(BreedIdBoar2 != null)
					tBoar2.BreedId = BreedIdBoar2;

				// Note: il ne faut pas ajouter d'id correspondant a un compte rendu saillie, car ce 
				// genre de tatouage n'est pas lié en base via une table de jointure avec un compte rendu saillie.
				// Voir PORC-2255 pour plus de détail.

				MalesTattooings.Add(tBoar2);
			}
		}

		/// <summary>
		/// Same rule as for boar 4, for slot 1 and TattooingType MaleRecord1.
		/// </summary>
		private void AddToListTattooingsOnLoggerBoar1(Guid? boarId1)
		{
			// le boar a été supprimé, il faut supprimer le tatouage correspondant s'il existe
			if(boarId1 == null)
			{
				// Clearing boar 1 drops all MaleRecord1 entries, or none if absent.
				this.MalesTattooings.RemoveAll(tt => tt.TattooingType == (int) TattooingType.MaleRecord1);
				return;
			}

			// le boar a été ajouté ou modifié
			TattooingView tattooingBoar1Existante = this.MalesTattooings.FirstOrDefault(tt => tt.TattooingType == (int) TattooingType.MaleRecord1);
			// Si le tatouage existe déjà, met à jour l'identifiant du boar
			if(tattooingBoar1Existante != null)
				tattooingBoar1Existante.BoarId = boarId1;
			else
			{
				// Ajout du tatouage correspondant au boar 1
				TattooingView tBoar1 = new TattooingView();
				tBoar1.TattooingType = (int) TattooingType.MaleRecord1;
				tBoar1.BoarId = boarId1;
				// BreedIdBoar1 is read only here at creation, never on update.
				if(BreedIdBoar1 != null)
					tBoar1.BreedId = BreedIdBoar1;

				// Note: il ne faut pas ajouter d'id correspondant a un compte rendu saillie, car ce 
				// genre de tatouage n'est pas lié en base via une table de jointure avec un compte rendu saillie.
				// Voir PORC-2255 pour plus de détail.

				MalesTattooings.Add(tBoar1);
			}
		}
	}
}
