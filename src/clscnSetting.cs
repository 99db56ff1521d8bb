/*
 * Loads two named connection strings from the application configuration into static fields, and
 * exposes them through instance properties that read and write those statics.
 */
using System.Configuration;

namespace DL_LANBELIO_UNIVERSITY
{
    public class clscnSetting
    {
        /// <summary>
        /// Evaluated when the type is first used. If either named entry is missing, reading
        /// ConnectionString on the null result throws, surfacing as a TypeInitializationException,
        /// so both entries must exist.
        /// </summary>
        public static string _connectionStr = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
        public static string _connectionStr21 = ConfigurationManager.ConnectionStrings["ConnectionString21"].ConnectionString;

        public string ConnectionStr
        {
            get { return _connectionStr; }
            // Writes the static field, so setting it on any instance changes the value that
            // later-constructed data classes copy.
            set { _connectionStr = value; }
        }
        public string ConnectionStr21
        {
            get { return _connectionStr21; }
            set { _connectionStr21 = value; }
        }
        public clscnSetting()
        {
        }
    }
}
