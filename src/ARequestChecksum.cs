/*
 * Builds a checksum for an ARequest by copying four of its fields onto this object, serializing
 * the object to JSON and hashing that text with EncodingDecoding.CreateMD5.
 */
using Newtonsoft.Json;

namespace DL_LANBELIO_UNIVERSITY
{
    public class ARequestChecksum
    {
        public string SSOID { get; set; }
        public string SERVICEID { get; set; }
        public string EMITRATIMESTAMP { get; set; }
        public string SSOTOKEN { get; set; }

        public string GetCheckSum(ARequest req)
        {
            this.SSOID = req.SSOID;
            this.SERVICEID = req.SERVICEID;
            this.EMITRATIMESTAMP = req.EMITRATIMESTAMP;
            this.SSOTOKEN = req.SSOTOKEN;
            // The JSON keys follow the property order, so reordering the properties or adding one
            // changes the hash; unset fields serialize as null.
            return EncodingDecoding.CreateMD5(JsonConvert.SerializeObject(this));
        }
    }
}
