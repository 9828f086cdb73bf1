// 替身：SQL Server 在这台机器上无法获得，此提供程序以 SQLite 文件（Mono.Data.Sqlite）代替 SQL Server。
// 连接与命令包装 Mono.Data.Sqlite 的类并转交给它们；T-SQL 的 DATEDIFF(second, a, b) 改写为 SQLite 的日期运算。
namespace SqlServerStandIn
{
    using System.Data;
    using System.Data.Common;
    using System.Text.RegularExpressions;
    using Mono.Data.Sqlite;

    /// <summary>
    /// Only CreateConnection is overridden here. CreateCommand, CreateParameter and the other
    /// factory methods keep the base DbProviderFactory behaviour of returning null, unlike
    /// SqlClientFactory, which returns SQL Server objects.
    /// </summary>
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection() { return new StandInConnection(); }
    }

    public sealed class StandInConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new StandInCommand(Inner.CreateCommand()) { Connection = this }; }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    public sealed class StandInCommand : DbCommand
    {
        static readonly Regex DateDiffSecond = new Regex(@"DATEDIFF\s*\(\s*second\s*,\s*([^,]+?)\s*,\s*([^)]+?)\s*\)", RegexOptions.IgnoreCase);
        readonly SqliteCommand inner;
        StandInConnection connection;

        public StandInCommand(SqliteCommand inner) { this.inner = inner; }

        // DATEDIFF(second, a, b) => b 与 a 相差的秒数
        public override string CommandText
        {
            // The getter returns the rewritten text, not the text that was set. SqlCommand, by
            // contrast, returns the text unchanged and leaves DATEDIFF to SQL Server.
            get { return inner.CommandText; }
            set { inner.CommandText = DateDiffSecond.Replace(value, "(strftime('%s', $2) - strftime('%s', $1))"); }
        }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get { return inner.DesignTimeVisible; } set { inner.DesignTimeVisible = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (StandInConnection)value; inner.Connection = connection == null ? null : connection.Inner; }
        }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (SqliteTransaction)value; } }
        public override void Cancel() { inner.Cancel(); }
        public override void Prepare() { inner.Prepare(); }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }
        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return inner.ExecuteScalar(); }
        protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }
    }
}
