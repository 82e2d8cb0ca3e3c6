/*
 * Callback-driven parser for version 1 of the used-volumes block format. The base
 * StructuredBinaryBlockReader validates the stream against the nesting returned by
 * GetBlockStructure and invokes these overrides as blocks open and close. Values of a block are
 * gathered in the inherited Values queue. Read creates the result object and then runs Parse. An
 * opening UsedVolume block resets the current volume and activity, a closing Activity block sets
 * the activity code, and a closing UsedVolume block dequeues its fields and appends the volume to
 * the result.
 */
using System;
using System.Globalization;
using System.IO;
using Lanlavik.Progiciel.Data.Licence.IO.BinaryBlock;

namespace Lanlavik.Progiciel.Data.Licence.CheckVolumes
{
    /// <summary>
    /// Lecteur des données de la classe "UsedVolume".
    /// </summary>
    internal class UsedVolumesDataReader : StructuredBinaryBlockReader
    {
        /// <summary>
        /// Read assigns this before Parse runs, and the HandledBlock cases write into it.
        /// </summary>
        private UsedVolumesData _usedVolumesData;
        private UsedVolumeCollection _usedVolumes;
        /// <summary>
        /// _usedVolume and _activity hold the volume and activity currently being read between the
        /// opening and closing callbacks.
        /// </summary>
        private UsedVolume _usedVolume;
        private Activity _activity;

        internal UsedVolumesDataReader(Stream stream, int versionNumber)
            : base(stream)
        {
            // A version other than 1 makes GetBlockStructure throw InvalidDataException.
            SetBlockStructure(versionNumber);
        }
        protected override BinaryBlockStructure[] GetBlockStructure(int version)
        {
            BinaryBlockStructure[] result;
            if (version == 1)
            {
                // Each level is one step deeper than the previous block. Only the UsedVolume and
                // Activity blocks are optional, so data with zero volumes, or volumes without an
                // activity, is valid.
                result = new[]
					             	{
					             		new BinaryBlockStructure
					             			{
					             				Level = 1,
					             				Kind = BinaryBlockKind.Header,
					             				Mandatory = true
					             			},
					             		new BinaryBlockStructure
					             			{
					             				Level = 1,
					             				Kind = BinaryBlockKind.MutableData,
					             				Mandatory = true
					             			},
					             		new BinaryBlockStructure
					             			{
					             				Level = 2,
					             				Kind = BinaryBlockKind.CryptedData,
					             				Mandatory = true
					             			},
					             		new BinaryBlockStructure
					             			{
					             				Level = 3,
					             				Kind = BinaryBlockKind.UsedVolumesInformations,
					             				Mandatory = true,
					             				
					             			},
					             		new BinaryBlockStructure
					             			{
					             				Level = 4,
					             				Kind = BinaryBlockKind.UsedVolumes,
					             				Mandatory = true,
					             			},
					             		new BinaryBlockStructure
					             			{
					             				Level = 5,
					             				Kind = BinaryBlockKind.UsedVolume,
					             				Mandatory = false,
					             			},
					             		new BinaryBlockStructure
					             			{
					             				Level = 6,
					             				Kind = BinaryBlockKind.Activity,
					             				Mandatory = false,
					             			}
					             			
					             	};
            }
            else
            {
                throw new InvalidDataException("Volumetries format unsupported");
            }
            return result;
        }


        internal override void HandlingBlock(BinaryBlockKind kind, int size)
        {
            // The base handling runs first, before the current objects are reset.
            base.HandlingBlock(kind, size);
            //Started variant blocks 

            switch (kind)
            {

                case BinaryBlockKind.UsedVolumes:
                    _usedVolumes = new UsedVolumeCollection();
                    break;

                case BinaryBlockKind.UsedVolume:
                     _usedVolume = new UsedVolume();
                    // The activity is cleared so that a volume without an activity block does not
                    // inherit the previous volume's activity.
                    _activity = null;
                    break;

                case BinaryBlockKind.Activity:
                    _activity = new Activity();
                    break;

                case BinaryBlockKind.UsedVolumesInformations:
                    break;

            }
        }

        internal override void HandledBlock(BinaryBlockKind kind, int size)
        {
            switch (kind)
            {
                case BinaryBlockKind.UsedVolumesInformations:
                    // Date de dernière vérification
                    _usedVolumesData.LastCheck = Convert.ToDateTime(Values.Dequeue(), CultureInfo.InvariantCulture);
                    // Volumétries dépassées?
                    var exhausted = Values.Dequeue();
                    _usedVolumesData.ExhaustedVolumes = exhausted == null ? (bool?) null : 
                        Convert.ToBoolean(exhausted, CultureInfo.InvariantCulture);
                    break;

                case BinaryBlockKind.UsedVolume:
                    _usedVolume.Code = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    //Valeur volumétrie utilisée
                    _usedVolume.Value =  Convert.ToDouble(Values.Dequeue(), CultureInfo.InvariantCulture);
                    //Volumétrie dépassée ?
                    _usedVolume.Exhausted = Convert.ToBoolean(Values.Dequeue(), CultureInfo.InvariantCulture);
                    //Ressource de la licence
                    if (Values.Count > 0)
                    {
                        _usedVolume.ResourceId = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    }
                    //Ressource de l'activité
                    if (Values.Count > 0)
                    {
                        _usedVolume.ActivityResourceId = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    }
                    //Valeur de la volumétrie quand on a calculé les volumétries utilisées
                    if (Values.Count > 0)
                    {
                        _usedVolume.InstalledValue = Convert.ToDouble(Values.Dequeue(), CultureInfo.InvariantCulture);
                    }
                    // Attaches the activity read inside this volume's block, or null when there
                    // was none.
                    _usedVolume.Activity = _activity;
                    _usedVolumesData.UsedVolumes.Add(_usedVolume);
                    break;

                case BinaryBlockKind.Activity:
                    _activity.Code = Convert.ToString(Values.Dequeue(), CultureInfo.InvariantCulture);
                    break;
             
            }
            // The queue is emptied after each block so that leftover values cannot be dequeued by
            // the next block's case.
            Values.Clear();
            base.HandledBlock(kind, size);
        }

        /// <summary>
        /// Values are consumed only when a block closes, so this override adds nothing beyond the
        /// base handling.
        /// </summary>
        internal override void HandleValue(BinaryBlockKind kind, object value)
        {
            base.HandleValue(kind, value);
            switch (kind)
            {
                case BinaryBlockKind.Activity:
                    break;

                case BinaryBlockKind.UsedVolumesInformations:
                    break;

                case BinaryBlockKind.UsedVolumes:
                    break;


                case BinaryBlockKind.UsedVolume:
                    break;

            }
        }

        /// <summary>
        /// Lecture des volumétries utilisées
        /// </summary>
        internal UsedVolumesData Read()
        {
            // Each call starts from a new result object, so volumes from an earlier read are not
            // carried over.
            _usedVolumesData = new UsedVolumesData();
            Parse();
            return _usedVolumesData;
        }
    }
}
