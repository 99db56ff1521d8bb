/*
 * Carries the fields of one payment record as plain string properties, using a field set separate
 * from cls_payment, with no behaviour beyond get and set.
 */
using System;
using System.Web;

namespace DL_LANBELIO_UNIVERSITY
{
    public class cls_payment_icici
    {
 public string mandatoryfields { get; set; }
 public string TPS { get; set; }
 public string RS { get; set; }
 public string ID { get; set; }
 public string ReferenceNo { get; set; }
 public string SubMerchantId { get; set; }
 public string PaymentMode { get; set; }
 public string TDR { get; set; }
 public string InterchangeValue { get; set; }
 public string TransactionDate { get; set; }
 public string TransactionAmount { get; set; }
 /// <summary>
 /// TotalAmount, TransactionAmount and the fee and tax amounts are independent strings; nothing
 /// here checks that they add up.
 /// </summary>
 public string TotalAmount { get; set; }
 public string ProcessingFeeAmount { get; set; }
 public string ServiceTaxAmount { get; set; }
 public string UniqueRefNumber { get; set; }
 public string ResponseCode { get; set; }
 public string Action { get; set; }
 public string optionalfields { get; set; }
 public string RSV { get; set; }


        public cls_payment_icici()
        {
        }
    }
}
