/*
 * Runs SQL for the data-access classes. CreateCommand builds an open connection and a command with
 * positional parameters, and the two public methods execute it and dispose both. Provider and
 * connection string are read once, in the static initializer. If the SQLConnString entry is
 * missing, the first use of SqlHelper fails with a TypeInitializationException.
 */
namespace TuanStu.SQLServerDAL
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data.Common;

    /// <summary>
    /// 数据库访问：提供程序和连接串都取自 web.config 的 SQLConnString
    /// </summary>
    public static class SqlHelper
    {
        private static readonly ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["SQLConnString"];
        private static readonly DbProviderFactory factory = DbProviderFactories.GetFactory(setting.ProviderName);

        //参数依次命名为 @p0、@p1……
        private static DbCommand CreateCommand(string sql, object[] values)
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = setting.ConnectionString;
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < values.Length; i++)
            {
                DbParameter parameter = command.CreateParameter();
                // Names follow value order: the first value binds @p0, the third binds @p2.
                parameter.ParameterName = "@p" + i;
                parameter.Value = values[i];
                command.Parameters.Add(parameter);
            }
            // The connection opens only after all parameters are added. The command comes back
            // still tied to it, and the caller must dispose both.
            connection.Open();
            return command;
        }

        public static int ExecuteNonQuery(string sql, params object[] values)
        {
            // Disposing the command does not close its connection, so the second using statement
            // disposes the connection.
            using (DbCommand command = CreateCommand(sql, values))
            using (command.Connection)
            {
                return command.ExecuteNonQuery();
            }
        }

        //最多读取 count 行，count 小于 0 时全部读取
        public static List<T> ExecuteList<T>(string sql, int count, Func<DbDataReader, T> read, params object[] values)
        {
            List<T> list = new List<T>();
            using (DbCommand command = CreateCommand(sql, values))
            using (command.Connection)
            using (DbDataReader reader = command.ExecuteReader())
            {
                // The count test comes before reader.Read, so no extra row is consumed once the
                // cap is reached. For example, count 1 reads one row and stops, count 0 reads
                // none, and -1 reads all.
                while ((count < 0 || list.Count < count) && reader.Read())
                {
                    list.Add(read(reader));
                }
            }
            return list;
        }
    }
}
