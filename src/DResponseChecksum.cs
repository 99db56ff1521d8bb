/*
 * Hashes a response by taking SSOID and SSOTOKEN from the DRequest and TRANSACTIONID and
 * EMITRATIMESTAMP from the DResponse, serializing these to JSON and applying MD5.
 */
using Newtonsoft.Json;

namespace DL_LANBELIO_UNIVERSITY
{
    public class DResponseChecksum
    {
        public string SSOID { get; set; }
        public string TRANSACTIONID { get; set; }
        public string EMITRATIMESTAMP { get; set; }
        public string SSOTOKEN { get; set; }
        /// <summary>
        /// All four properties are overwritten on each call; a null req or resp throws
        /// NullReferenceException.
        /// </summary>
        public string GetCheckSum(DRequest req,DResponse resp)
        {
            this.SSOID = req.SSOID;
            this.TRANSACTIONID = resp.TRANSACTIONID;
            this.EMITRATIMESTAMP = resp.EMITRATIMESTAMP;
            this.SSOTOKEN = req.SSOTOKEN;
            return EncodingDecoding.CreateMD5(JsonConvert.SerializeObject(this));
        }
    }
}
