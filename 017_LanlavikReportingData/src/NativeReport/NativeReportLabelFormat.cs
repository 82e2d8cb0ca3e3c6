namespace Lanlavik.Reporting.Data.NativeReport
{
    /// <summary>
    /// The values have no explicit numbers, so each one is its place in the list, with
    /// UserDefinition as 0. Inserting or reordering members renumbers every member after that point
    /// and changes the meaning of any stored or exchanged value. New formats therefore belong at
    /// the end. The comments give the sheet size and the labels per sheet for each format; the
    /// names alone do not carry that information, so both must stay in step when a member is added.
    /// UserDefinition is the default value of the enum.
    /// </summary>
    public enum NativeReportLabelFormat
    {
        /// <summary>
        /// Undefined label format
        /// </summary>
        UserDefinition,

        /// <summary>
        /// Mac: Cartes veloidentité 1.1.01 - Papier A4 / 4 cartes par feuilles
        /// </summary>
        LabelFormatInMac220709,

        /// <summary>
        /// Mac: Cartes veloidentité 1.0.1 - Papier A4 / 10 cartes par feuilles
        /// </summary>
        LabelFormatInMac220710,

        /// <summary>
        /// Mac: Cartes veloidentité 1.2.0 - Papier A4 / 12 cartes par feuilles
        /// </summary>
        LabelFormatInMac220712,

        /// <summary>
        /// Avery feuilles d'étiquette : Format B8103 - Papier A4 / 4 étiquettes par feuilles
        /// </summary>
        LabelFormatRajaES4,

        /// <summary>
        /// Rotatory labels 102/8171 : Format B8170 - Papier A4 / 16 étiquettes par feuilles
        /// </summary>
        LabelFormatRajaES16,
        
        /// <summary>
        /// Rotatory labels 1201/8171 : Format B8170 - Papier A4 / 24 étiquettes par feuilles
        /// </summary>
        LabelFormatRajaES24,

        /// <summary>
        /// Rotatory labels 5160 : Ave 5160 - Papier A4 / 30 étiquettes par feuilles
        /// </summary>
        LabelFormatAvery5160,

        /// <summary>
        /// Rotatory labels 5161 : Ave 5161 - Papier A4 / 20 étiquettes par feuilles
        /// </summary>
        LabelFormatAvery5161,

        /// <summary>
        /// Rotatory labels 5162 : Ave 5162 - Papier A4 / 14 étiquettes par feuilles
        /// </summary>
        LabelFormatAvery5162,

        /// <summary>
        /// Rotatory labels 5163 : Ave 5163 - Papier A4 / 10 étiquettes par feuilles
        /// </summary>
        LabelFormatAvery5163,

        /// <summary>
        /// Rotatory labels 5164 : Ave 5164 - Papier A4 / 6 étiquettes par feuilles
        /// </summary>
        LabelFormatAvery5164,

        /// <summary>
        /// Rotatory labels 5196 : Ave 5196 - Papier A4 / 10 étiquettes par feuilles
        /// </summary>
        LabelFormatAvery5196,

        /// <summary>
        /// Rotatory labels 5197 : Ave 5197 - Papier A4 / 18 étiquettes par feuilles
        /// </summary>
        LabelFormatAvery5197,

        /// <summary>
        /// Rotatory labels 5198 : Ave 5198 - Papier A4 / 6 étiquettes par feuilles
        /// </summary>
        LabelFormatAvery5198,

        /// <summary>
        /// Rotatory labels 5199 : Ave 5199 - Papier A4 / 4 étiquettes par feuilles
        /// </summary>
        LabelFormatAvery5199,

        /// <summary>
        /// Rotatory labels 5199A : Ave 5199A - Papier A4 / 4 étiquettes par feuilles
        /// </summary>
        LabelFormatAvery5199A,

        /// <summary>
        /// Feuilles d'étiquettes pour lettrage : Ave 5395 - Papier A4 / 2 étiquettes par feuilles
        /// </summary>
        LabelFormatAvery5395
    }
}
