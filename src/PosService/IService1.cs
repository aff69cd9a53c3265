/*
 * Declares a WCF contract exposed as HTTP GET endpoints. Each URI template binds its path segments
 * to the method's parameters, and each result is returned as JSON. Callers use the login result as
 * a kitchen id, and pass the id returned by AddTransaction on to AddTransactionDetail.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PosService
{
    [ServiceContract]
    public interface IService1
    {
        /// <summary>
        /// Returns the user's kitchen id for a Staff login, otherwise -1.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/CheckLogin/{username}/{password}",
         ResponseFormat = WebMessageFormat.Json)]
        int CheckLogin(string username, string password);

        [OperationContract]
        [WebGet(UriTemplate = "/GetAllProduct/{kitchenID}",
         ResponseFormat = WebMessageFormat.Json)]
        List<KitchenProduct> GetAllProduct(int kitchenID);

        [OperationContract]
        [WebGet(UriTemplate = "/GetCategory/{categoryID}",
        ResponseFormat = WebMessageFormat.Json)]
        string GetCategoryName(int categoryID);

        [OperationContract]
        [WebGet(UriTemplate = "/GetKitchenID/{username}",
        ResponseFormat = WebMessageFormat.Json)]
        int GetKitchenID(string username);

        /// <summary>
        /// Returns the remaining balance, the negated balance when it falls short, or -1.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/CheckMoney/{cardturnID}/{TransactionMoney}",
        ResponseFormat = WebMessageFormat.Json)]
        double CheckMoney(string cardturnID, double TransactionMoney);

        [OperationContract]
        [WebGet(UriTemplate = "/AddTransaction/{cardturnID}/{TransactionMoney}/{KitchenID}",
        ResponseFormat = WebMessageFormat.Json)]
        int AddTransaction(string cardturnID, double TransactionMoney, int KitchenID);

        /// <summary>
        /// Each call records one product line of a transaction.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "/AddTransactionDetail/{TransactionID}/{ProductID}/{Number}/{UnitPrice}",
        ResponseFormat = WebMessageFormat.Json)]
        void AddTransactionDetail(int transactionID, int productID, int number, double UnitPrice);
    }
}
