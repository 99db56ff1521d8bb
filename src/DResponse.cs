/*
 * Holds the response fields as strings; DResponseChecksum reads TRANSACTIONID and EMITRATIMESTAMP
 * from it, and several names match parameters of the transaction insert methods.
 */
namespace DL_LANBELIO_UNIVERSITY
{
    public class DResponse
    {
        public string REQUESTID { get; set; }
        public string PAIDAMOUNT { get; set; }

        public string TRANSACTIONSTATUSCODE { get; set; }

        public string RECEIPTNO { get; set; }

        public string STATUS { get; set; }

        public string RESPONSEMESSAGE { get; set; }

        public string TRANSACTIONID { get; set; }

        public string TRANSAMT { get; set; }

        public string REMAININGWALLET { get; set; }

        public string EMITRATIMESTAMP { get; set; }

        public string TRANSACTIONSTATUS { get; set; }

        public string MSG { get; set; }
        public string AMOUNT { get; set; }
        public string SSOTOKEN { get; set; }
        /// <summary>
        /// Holds the received checksum text as given; this class computes nothing itself.
        /// </summary>
        public string CHECKSUM { get; set; }
    }
}
