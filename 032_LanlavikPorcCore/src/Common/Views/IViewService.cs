/*
 * Declares a WCF contract that loads views by specification, user, optional farm group and view
 * kinds, and saves, marks as last used and deletes views.
 */
using Lanlavik.Data;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Views
{
    [StandardFaults]
    [ServiceContract]
    public interface IViewService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<View>> LoadViews(int specificationId, Guid userId, Guid? farmGroupId, List<ViewKind> viewKinds);

        /// <summary>
        /// IsOneWay means the client does not wait for a reply, so failures in the three write
        /// operations are not reported back to the caller.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SaveView(Guid? userId, Guid? farmGroupId, View view);

        [OperationContract(IsOneWay = true)]
        void SaveViewLastUsed(Guid userId, string formId, Version formVersion, Guid viewId);

        [OperationContract(IsOneWay = true)]
        void DeleteView(Guid viewId);
    }
}
