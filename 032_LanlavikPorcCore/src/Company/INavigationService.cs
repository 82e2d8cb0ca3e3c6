/*
 * Declares a WCF contract that loads and saves a user's NavigationSelectionView defaults; the save
 * is one-way, so the client gets no reply or error from it.
 */
using Lanlavik.Data;
using System;
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Company
{
    [StandardFaults]
    [ServiceContract]
    public interface INavigationService : IServiceBase
    {
        [OperationContract]
        BusinessResult<NavigationSelectionView> LoadDefaultValues(Guid userId);

        [OperationContract(IsOneWay = true)]
        void SaveDefaultValues(Guid userId, NavigationSelectionView selectionView);
    }
}
