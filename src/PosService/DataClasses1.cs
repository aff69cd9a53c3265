/*
 * Maps database tables to LINQ to SQL entity classes and supplies a context whose connection is
 * built from configuration. The context reads the PosConnectionString entry and asks
 * DbProviderFactories for the factory named by its provider. It gives the resulting unopened
 * connection to DataContext, and each table property returns the table for one entity class.
 * Mapping attributes without a Name use the class or field name as the table or column name.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace PosService
{
    public class DataClasses1DataContext : DataContext
    {
        public DataClasses1DataContext()
            : base(CreateConnection())
        {
        }

        private static DbConnection CreateConnection()
        {
            // If the PosConnectionString entry is missing, settings is null and the next line
            // throws NullReferenceException. GetFactory throws if the provider name is not
            // registered.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["PosConnectionString"];
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return connection;
        }

        public Table<User> Users { get { return GetTable<User>(); } }

        public Table<Product> Products { get { return GetTable<Product>(); } }

        public Table<Category> Categories { get { return GetTable<Category>(); } }

        public Table<CardTurn> CardTurns { get { return GetTable<CardTurn>(); } }

        public Table<Transaction> Transactions { get { return GetTable<Transaction>(); } }

        public Table<TransactionDetail> TransactionDetails { get { return GetTable<TransactionDetail>(); } }
    }

    [Table]
    public class User
    {
        private EntityRef<Role> _Role;

        [Column(IsPrimaryKey = true)]
        public string Username;

        [Column]
        public string Password;

        [Column]
        public int RoleID;

        [Column]
        public int? KitchenID;

        /// <summary>
        /// With ThisKey and no OtherKey, RoleID is matched against Role's primary key, so Role
        /// loads the row whose RoleID equals this user's RoleID. There is no setter, so the link
        /// changes only through RoleID.
        /// </summary>
        [Association(Storage = "_Role", ThisKey = "RoleID")]
        public Role Role { get { return _Role.Entity; } }
    }

    [Table]
    public class Role
    {
        [Column(IsPrimaryKey = true)]
        public int RoleID;

        [Column]
        public string RoleName;
    }

    [Table]
    public class Category
    {
        [Column(IsPrimaryKey = true)]
        public int CateID;

        [Column]
        public string CateName;
    }

    [Table]
    public class Card
    {
        [Column(IsPrimaryKey = true)]
        public int CardID;

        [Column]
        public bool IsFree;
    }

    [Table]
    public class Product
    {
        [Column(IsPrimaryKey = true)]
        public int ProductID;

        [Column]
        public string ProductName;

        [Column]
        public int Number;

        [Column]
        public decimal Price;

        [Column]
        public int CateID;

        [Column]
        public int KitchenID;

        [Column]
        public bool IsApprove;
    }

    [Table]
    public class CardTurn
    {
        private EntityRef<Card> _Card;

        [Column(IsPrimaryKey = true)]
        public string CardTurnID;

        [Column]
        public decimal Money;

        [Column]
        public int CardID;

        /// <summary>
        /// As with User.Role, Card resolves through CardID against Card's primary key and is
        /// read-only.
        /// </summary>
        [Association(Storage = "_Card", ThisKey = "CardID")]
        public Card Card { get { return _Card.Entity; } }
    }

    [Table]
    public class Transaction
    {
        /// <summary>
        /// IsDbGenerated means the database assigns this key on insert and LINQ to SQL reads it
        /// back into the field after SubmitChanges.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int TransactionID;

        [Column]
        public DateTime TransactionDate;

        [Column]
        public decimal TotalMoney;

        [Column]
        public string CardTurnID;

        [Column]
        public int KitchenID;

        [Column]
        public int TypeID;
    }

    [Table]
    public class TransactionDetail
    {
        /// <summary>
        /// TransactionID and ProductID together form the key, so each product appears at most once
        /// per transaction.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public int TransactionID;

        [Column(IsPrimaryKey = true)]
        public int ProductID;

        [Column]
        public int Number;

        [Column]
        public decimal UnitPrice;
    }
}
