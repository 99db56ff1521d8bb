/*
 * Holds an account name and a list of role strings; Roles starts null.
 */
using System.Collections.Generic;

namespace DL_LANBELIO_UNIVERSITY
{
    public class SSOAuth
    {
        public string sAMAccountName { get; set; }
        public List<string> Roles { get; set; }
    }
}
