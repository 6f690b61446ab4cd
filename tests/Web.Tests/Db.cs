/*
 * Reads the connection string from the SqlMap.config copied next to the test assembly and runs SQL
 * through Dapper on a new MySQL connection for each call. It also wraps a controller in an
 * HttpContext that carries an in-process session, so actions can read and write Session. The
 * assembly attribute turns off parallel test runs because every test class clears and refills
 * shared tables in its constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;
using System.Xml.Linq;
using Dapper;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorleVia.Tests
{
    /// <summary>
    /// Sets up, clears and reads rows with plain SQL on the database that SqlMap.config names, and
    /// gives a controller a real context with a session.
    /// </summary>
    public static class Db
    {
        /// <summary>
        /// Read once, on first use of the class. The first element with local name dataSource, in
        /// any XML namespace, supplies the value. A missing file, element or attribute throws
        /// during type initialization, which fails every test that touches Db.
        /// </summary>
        private static readonly string connectionString = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SqlMap.config"))
            .Descendants().First(e => e.Name.LocalName == "dataSource").Attribute("connectionString").Value;

        /// <summary>
        /// Each call opens and disposes its own connection, so no transaction spans two calls.
        /// </summary>
        public static void Execute(string sql, object parameters = null)
        {
            using (var connection = new MySqlConnection(connectionString))
                connection.Execute(sql, parameters);
        }

        /// <summary>
        /// ToList materializes the rows before the connection is disposed. They are Dapper dynamic
        /// rows, so tests read columns by name, as in row.CK_PRINT.
        /// </summary>
        public static List<dynamic> Rows(string sql, object parameters = null)
        {
            using (var connection = new MySqlConnection(connectionString))
                return connection.Query(sql, parameters).ToList();
        }

        /// <summary>
        /// The session has a 20-minute timeout, and isNewSession sets what Session.IsNewSession
        /// reports. The controller is returned so the call fits in a field initializer.
        /// </summary>
        public static T WithSession<T>(T controller, bool isNewSession = false) where T : Controller
        {
            var context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("test", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, isNewSession, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(context), new RouteData(), controller);
            return controller;
        }
    }
}
