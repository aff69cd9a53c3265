// Stand-in for SQL Server: hands LINQ to SQL's commands on to an SQLite file.
using System.Data;
using System.Data.Common;

namespace PosHost
{
    public class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection()
        {
            return new SqlServerConnection();
        }
    }

    public class SqlServerConnection : DbConnection
    {
        /// <summary>
        /// Every connection, command and transaction call is passed to a Mono.Data.Sqlite
        /// connection, so the connection string must be one SQLite accepts, unlike SqlConnection,
        /// which expects SQL Server keywords.
        /// </summary>
        private DbConnection inner = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection();

        public override string ConnectionString { get { return inner.ConnectionString; } set { inner.ConnectionString = value; } }

        public override string Database { get { return inner.Database; } }

        public override string DataSource { get { return inner.DataSource; } }

        public override string ServerVersion { get { return inner.ServerVersion; } }

        public override ConnectionState State { get { return inner.State; } }

        public override void ChangeDatabase(string databaseName)
        {
            inner.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            inner.Open();
        }

        public override void Close()
        {
            inner.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlServerTransaction { Owner = this, Inner = inner.BeginTransaction(isolationLevel) };
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SqlServerCommand { Owner = this, Inner = inner.CreateCommand() };
        }
    }

    public class SqlServerTransaction : DbTransaction
    {
        public DbConnection Owner;
        public DbTransaction Inner;

        protected override DbConnection DbConnection { get { return Owner; } }

        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }

        public override void Commit()
        {
            Inner.Commit();
        }

        public override void Rollback()
        {
            Inner.Rollback();
        }
    }

    public class SqlServerCommand : DbCommand
    {
        public DbConnection Owner;
        public DbCommand Inner;
        private SqlServerTransaction transaction;

        /// <summary>
        /// Unlike SqlCommand, which keeps the text unchanged, this replaces the identity query that
        /// LINQ to SQL appends after an insert with SQLite's last_insert_rowid, using a leading
        /// semicolon to end the insert statement.
        /// </summary>
        public override string CommandText { get { return Inner.CommandText; } set { Inner.CommandText = value.Replace("SELECT CONVERT(Int,SCOPE_IDENTITY())", ";SELECT last_insert_rowid()"); } }

        public override int CommandTimeout { get { return Inner.CommandTimeout; } set { Inner.CommandTimeout = value; } }

        public override CommandType CommandType { get { return Inner.CommandType; } set { Inner.CommandType = value; } }

        protected override DbConnection DbConnection { get { return Owner; } set { Owner = value; } }

        protected override DbParameterCollection DbParameterCollection { get { return Inner.Parameters; } }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set
            {
                transaction = (SqlServerTransaction)value;
                Inner.Transaction = transaction == null ? null : transaction.Inner;
            }
        }

        public override bool DesignTimeVisible { get { return Inner.DesignTimeVisible; } set { Inner.DesignTimeVisible = value; } }

        public override UpdateRowSource UpdatedRowSource { get { return Inner.UpdatedRowSource; } set { Inner.UpdatedRowSource = value; } }

        public override void Cancel()
        {
            Inner.Cancel();
        }

        public override void Prepare()
        {
            Inner.Prepare();
        }

        protected override DbParameter CreateDbParameter()
        {
            return Inner.CreateParameter();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Inner.ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            return Inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return Inner.ExecuteScalar();
        }
    }
}
