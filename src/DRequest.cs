/*
 * Carries an SSO id and token; the tests pass it to DResponseChecksum.
 */
namespace DL_LANBELIO_UNIVERSITY
{
    public class DRequest
    {
        public string SSOID { get; set; }
        public string SSOTOKEN { get; set; }
    }
}
