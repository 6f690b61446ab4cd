// Stand-in for the IBatisNet.DataMapper library, which no registry here serves: only the members the
// SCM web application calls. It finds statement "Namespace.id" in the maps, turns each #Name# into a
// parameter taken from the parameter object's property and runs the SQL through Dapper over
// MySqlConnector. Between BeginTransaction and CommitTransaction or RollBackTransaction, the calls
// of one thread share one connection and transaction; outside, each call opens and closes its own.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Dapper;
using MySqlConnector;

namespace IBatisNet.DataMapper
{
    public class SqlMapper
    {
        private static readonly string[] statementKinds = { "select", "insert", "update", "delete" };

        [ThreadStatic]
        private static MySqlConnection sessionConnection;

        [ThreadStatic]
        private static MySqlTransaction sessionTransaction;

        private readonly string connectionString;
        private readonly Dictionary<string, string> statements = new Dictionary<string, string>();

        public SqlMapper(string baseDirectory)
        {
            XDocument config = XDocument.Load(Path.Combine(baseDirectory, "SqlMap.config"));
            connectionString = config.Descendants().First(e => e.Name.LocalName == "dataSource").Attribute("connectionString").Value;

            foreach (XElement sqlMap in config.Descendants().Where(e => e.Name.LocalName == "sqlMap"))
            {
                XElement map = XDocument.Load(Path.Combine(baseDirectory, sqlMap.Attribute("resource").Value)).Root;
                // The statement text is taken whole, so text inside dynamic child elements joins
                // the SQL on every call, unlike IBatisNet, which evaluates those elements per
                // call; $name$ substitution is not done.
                foreach (XElement statement in map.Descendants().Where(e => statementKinds.Contains(e.Name.LocalName)))
                {
                    statements.Add(map.Attribute("namespace").Value + "." + statement.Attribute("id").Value, statement.Value);
                }
            }
        }

        public T QueryForObject<T>(string statementName, object parameterObject)
        {
            return Run(statementName, parameterObject, (connection, sql, parameters) => connection.QueryFirstOrDefault<T>(sql, parameters, sessionTransaction));
        }

        public IList<T> QueryForList<T>(string statementName, object parameterObject)
        {
            return Run(statementName, parameterObject, (connection, sql, parameters) => connection.Query<T>(sql, parameters, sessionTransaction).ToList());
        }

        /// <summary>
        /// Returns the affected row count in this stub, where IBatisNet's Insert returns an object,
        /// the selectKey result.
        /// </summary>
        public int Insert(string statementName, object parameterObject)
        {
            return Execute(statementName, parameterObject);
        }

        public int Update(string statementName, object parameterObject)
        {
            return Execute(statementName, parameterObject);
        }

        public int Delete(string statementName, object parameterObject)
        {
            return Execute(statementName, parameterObject);
        }

        public void BeginTransaction()
        {
            sessionConnection = new MySqlConnection(connectionString);
            sessionConnection.Open();
            sessionTransaction = sessionConnection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            try
            {
                sessionTransaction.Commit();
            }
            finally
            {
                CloseSession();
            }
        }

        public void RollBackTransaction()
        {
            if (sessionTransaction == null)
                return;

            try
            {
                sessionTransaction.Rollback();
            }
            finally
            {
                CloseSession();
            }
        }

        private static void CloseSession()
        {
            sessionConnection.Dispose();
            sessionConnection = null;
            sessionTransaction = null;
        }

        private int Execute(string statementName, object parameterObject)
        {
            return Run(statementName, parameterObject, (connection, sql, parameters) => connection.Execute(sql, parameters, sessionTransaction));
        }

        private T Run<T>(string statementName, object parameterObject, Func<IDbConnection, string, DynamicParameters, T> work)
        {
            string sql;
            if (!statements.TryGetValue(statementName, out sql))
                throw new InvalidOperationException("No statement " + statementName + " in the maps of SqlMap.config.");

            var names = new List<string>();
            var parameters = new DynamicParameters();
            sql = Regex.Replace(sql, @"#(\w+)#", match =>
            {
                string name = match.Groups[1].Value;
                if (!names.Contains(name))
                {
                    names.Add(name);
                    // Reads only public properties by name, so a Hashtable or scalar parameter
                    // object fails here, unlike IBatisNet, which reads map keys and a scalar's
                    // #value#.
                    parameters.Add("p" + names.IndexOf(name), parameterObject.GetType().GetProperty(name).GetValue(parameterObject, null));
                }
                return "@p" + names.IndexOf(name);
            });

            if (sessionConnection != null)
                return work(sessionConnection, sql, parameters);

            using (var connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                return work(connection, sql, parameters);
            }
        }
    }
}
