/*
 * Implements the POS contract against a LINQ to SQL data context, with a new context created in
 * each method so calls share no state. Lookups map rows to return values and use results such as
 * -1 and "NoCate" for missing records. AddTransaction debits a card turn and inserts a
 * transaction, then returns the new id, which AddTransactionDetail uses to insert a line and
 * reduce stock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Data.Linq.SqlClient;
using System.Data.Linq;
using System.Data.SqlClient;

namespace PosService
{
    public class Service1 : IService1
    {
        
        public int CheckLogin(string username, string password)
        {
            DataClasses1DataContext ctx = new DataClasses1DataContext();
            // SingleOrDefault yields null when no user matches both name and password.
            var result = ctx.Users.Where(t => t.Username == username && t.Password==password).SingleOrDefault();
            // Only users whose role is named Staff get a kitchen id; any other role or no match
            // gives -1.
            if (result != null && result.Role.RoleName.Equals("Staff"))
            {
                return result.KitchenID.Value;
            }
            return -1;
        }

        public List<KitchenProduct> GetAllProduct(int kitchenID)
        {
            DataClasses1DataContext ctx = new DataClasses1DataContext();
            // Only approved products of this kitchen with stock above zero are listed.
            List<Product> listPro = ctx.Products.Where(p => p.KitchenID == kitchenID && p.IsApprove==true && p.Number>0).ToList();
            List<KitchenProduct> listKitchenPro = new List<KitchenProduct>();
            for (int i = 0; i < listPro.Count; i++)
            {
                Product pro = listPro[i];
                KitchenProduct kitchenPro = new KitchenProduct();
                kitchenPro.productID = pro.ProductID;
                kitchenPro.productName = pro.ProductName;
                kitchenPro.number = pro.Number;
                kitchenPro.price = Convert.ToDouble(pro.Price);
                kitchenPro.categoryID = pro.CateID;
                listKitchenPro.Add(kitchenPro);
            }
            return listKitchenPro;
        }

        public string GetCategoryName(int categoryID)
        {
            string cateName = "NoCate";
            DataClasses1DataContext ctx = new DataClasses1DataContext();
            Category cate = ctx.Categories.Where(c => c.CateID == categoryID).SingleOrDefault();
            if(cate != null)
            {
                cateName = cate.CateName;
            }
            return cateName;
        }

        public int GetKitchenID(string username)
        {
            DataClasses1DataContext ctx = new DataClasses1DataContext();
            User u = ctx.Users.Where(t => t.Username == username).SingleOrDefault();
            return u.KitchenID.Value;
        }

        public double CheckMoney(string cardturnID, double TransactionMoney)
        {
            DataClasses1DataContext ctx = new DataClasses1DataContext();
            CardTurn cardTurn = ctx.CardTurns.Where(c => c.CardTurnID == cardturnID).SingleOrDefault();
            if (cardTurn == null)
            {
                return -1;
            }
            double cardTurnMoney = Convert.ToDouble(cardTurn.Money);
            // A card marked free gets -1 here, the same result as a missing card turn.
            if(cardTurn.Card.IsFree)
            {
                return -1;
            }
            // A balance of 50 against a charge of 80 returns -50, while a balance of 80 against 50
            // returns the remainder 30.
            if (cardTurnMoney < TransactionMoney)
                return cardTurnMoney * (-1);
            else
            {
                return cardTurnMoney - TransactionMoney;
            }
        }

        public int AddTransaction(string cardturnID, double TransactionMoney, int KitchenID)
        {
            DataClasses1DataContext ctx = new DataClasses1DataContext();
            // The date comes from DateTime.Today, so it holds today's date with no time part.
            Transaction transaction = new Transaction() { TransactionDate = DateTime.Today, TotalMoney = Convert.ToDecimal(TransactionMoney), 
                CardTurnID = cardturnID, KitchenID = KitchenID, TypeID = 3 };
            CardTurn cardTurn = ctx.CardTurns.Where(c => c.CardTurnID == cardturnID).SingleOrDefault();
            if (cardTurn == null)
            {
                return -1;
            }
            // The balance change and the new transaction are tracked by the same context, so the
            // single SubmitChanges writes both.
            cardTurn.Money = cardTurn.Money - Convert.ToDecimal(TransactionMoney);
            ctx.Transactions.InsertOnSubmit(transaction);
            ctx.SubmitChanges();
            // TransactionID is read after SubmitChanges, so the value stored for the new row is
            // returned.
            return transaction.TransactionID;
        }

        public void AddTransactionDetail(int transactionID, int productID, int number, double UnitPrice)
        {
            DataClasses1DataContext ctx = new DataClasses1DataContext();
            // UnitPrice stores the line total: a unit price of 2.5 with a number of 4 stores 10.
            TransactionDetail transactionDetail = new TransactionDetail() { 
                TransactionID = transactionID, ProductID = productID, Number = number, UnitPrice = Convert.ToDecimal(UnitPrice) *number };
            Product product = ctx.Products.Where(p => p.ProductID == productID).SingleOrDefault();
            // The product's stock is reduced by the quantity sold and saved together with the
            // detail row in one SubmitChanges.
            product.Number = product.Number - number;
            ctx.TransactionDetails.InsertOnSubmit(transactionDetail);
            ctx.SubmitChanges();
        }
    }
}
