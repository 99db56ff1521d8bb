/*
 * Holds the fields of one payment record as plain strings, with no parsing, validation or checksum
 * logic. Amounts and timestamps stay as text, so callers must convert them before doing arithmetic
 * or comparisons.
 */
using System.Web;

namespace DL_LANBELIO_UNIVERSITY
{
    public class cls_payment
    {
        public string MERCHANTCODE { get; set; }
        public string REQTIMESTAMP { get; set; }
        public string PRN { get; set; }
        public string AMOUNT { get; set; }
        public string PAIDAMOUNT { get; set; }
        public string SERVICEID { get; set; }
        public string TRANSACTIONID { get; set; }
        public string RECEIPTNO { get; set; }
        public string EMITRATIMESTAMP { get; set; }
        public string STATUS { get; set; }
        public string PAYMENTMODE { get; set; }
        public string PAYMENTMODEBID { get; set; }
        public string PAYMENTMODETIMESTAMP { get; set; }
        public string RESPONSECODE { get; set; }
        public string RESPONSEMESSAGE { get; set; }
        public string UDF1 { get; set; }
        public string UDF2 { get; set; }
        /// <summary>
        /// Stored exactly as assigned; nothing in this class computes or verifies it.
        /// </summary>
        public string CHECKSUM { get; set; }

        public cls_payment()
        {
        }
    }
}
