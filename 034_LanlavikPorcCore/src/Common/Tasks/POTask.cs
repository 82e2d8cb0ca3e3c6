/*
 * Fixed Guid identifiers for background tasks: mobile-to-PC synchronization, database and
 * repository updates, and several export jobs. Each is a static readonly field created once when
 * the class is first used, so callers compare task identifiers against these fields rather than
 * repeating literals.
 */
using System;

namespace Lanlavik.Porc.Core.Common.Tasks
{
    // --> pas de documentation : le nom est assez explicite
    public static class POTask
    {
        public static readonly Guid SynchronizationMobileToPC = new Guid("38E3EDCE-4C5B-4CEF-A3CE-4898335445D9");
        public static readonly Guid UpdateDatabase = new Guid("00222A55-0A3C-48A7-B4E2-153AFFD4A559");
        public static readonly Guid UpdateRepositories = new Guid("3D80EA58-9071-42A5-8D6B-6BE052E46D63");
        /// <summary>
        /// Exports get one identifier per data domain and per specific target format.
        /// </summary>
        public static readonly Guid ExportBreeding = new Guid("DA6A62CE-A98E-46CF-93D4-172D73CD2E60");
        public static readonly Guid ExportHealth = new Guid("8118BEA7-A7B3-4A74-86AB-BFB1EDB8F3D6");
        public static readonly Guid ExportDelivery = new Guid("971CA9B7-2A79-41D0-AF05-5AD63F3BBF08");
        public static readonly Guid ExportSpecificLorratro = new Guid("4FCD2A61-979C-4EA3-96FD-6C30D7C91A52");
        public static readonly Guid ExportBoarAI = new Guid("D0511D7C-55CA-4091-A019-A96D6BEABB8F");
        public static readonly Guid ExportSpecificTopigsSesame = new Guid("ADF9F4CD-01C5-4FD9-AD50-08BE1034A79D");
        public static readonly Guid ExportSpecificTopigsCAP16Sesame = new Guid("0D08F28E-C549-49BA-8EBA-BB4E98E5B15E");
    }
}
