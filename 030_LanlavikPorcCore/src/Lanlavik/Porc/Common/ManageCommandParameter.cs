namespace Lanlavik.Porc.Common
{
    using System;

    /// <summary>
    /// Class for parameters for manage Command
    /// </summary>
    public class ManageCommandParameter
    {
        /// <summary>
        /// Uitype of form to show
        /// </summary>
        public Type FormType { get; set; }

        /// <summary>
        /// Parameters for form that show. 
        ///  For Inputform :
        ///  1st parameter indicate if we have in mode read only (if true)
        /// 2nd parameter is Id of object (if type is string) OR a DTO for apply in init method (if type is DTO)
        /// </summary>
        public object Parameter { get; set; }
    }
}
