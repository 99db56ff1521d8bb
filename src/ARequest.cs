/*
 * Holds the request fields as plain strings; ARequestChecksum copies SSOID, SERVICEID,
 * EMITRATIMESTAMP and SSOTOKEN from it to build an MD5 checksum.
 */
namespace DL_LANBELIO_UNIVERSITY
{
    public class ARequest
    {
        public string SSOID {get;set;}
        public string SERVICEID { get; set; }
        public string EMSESSIONID { get; set; }
        public string KIOSKCODE { get; set; }
        public string DISTRICTCD { get; set; }
        public string TEHSILCD { get; set; }
        public string RETURNURL { get; set; }
        public string EMITRATIMESTAMP { get; set; }
        public string SSOTOKEN { get; set; }
        public string CHECKSUM { get; set; }
    }
}
