/*
 * Wraps a set of stored procedures behind methods that each build a SqlParameter array, call
 * SqlHelper.ExecuteDataset once and return the DataSet it produces. Two connection strings are
 * read once in the constructor, and every method sends its call through one of them. Each method
 * whose name ends in 2020 uses ConnStr, while its unsuffixed twin with the same parameters uses
 * ConnStr21. Most calls share a procedure with other methods and are told apart only by the
 * @Action or @QueryType text they send. No field changes after construction, and nothing in this
 * class requires one method to run before another.
 */
using System.Data;
using System.Data.SqlClient;

namespace DL_LANBELIO_UNIVERSITY
{
    /// <summary>
    /// Each public method makes exactly one ExecuteDataset call and returns its DataSet untouched.
    /// No method inspects rows, counts tables, catches errors or retries, so emptiness checks and
    /// error handling belong to the caller.
    /// </summary>
    public class DL_Examination_Registration
    {
        /// <summary>
        /// Connection string for every method whose name ends in 2020, plus the master-table,
        /// form-save, provisional-data, payment-status, degree-correction and ICICI_EVAL calls
        /// among others. Moving a method from this field to ConnStr21 changes which database it
        /// reads or writes, with no other change in the code.
        /// </summary>
        private string ConnStr;
        /// <summary>
        /// Second connection string, used by the unsuffixed twins of the 2020 methods,
        /// UpdateBankRefNo, CountCollegeStudentType2021, Insert_Transaction_ICICI_RECOVERY, and all
        /// of the discrepancy and fresh-form queries.
        /// </summary>
        private string ConnStr21;
        /// <summary>
        /// Copies both strings from a fresh clscnSetting when the object is built. An instance
        /// already in use does not see a later change to that source, so create a new instance to
        /// pick up new values.
        /// </summary>
        public DL_Examination_Registration()
        {
            clscnSetting cls = new clscnSetting();
            ConnStr = cls.ConnectionStr;
            ConnStr21 = cls.ConnectionStr21;
        }
        // For Fill Bind DropDOwnList in Registration Form
        public DataSet Get_Master_Tbl_Details(Cls_Variable_Registration cls)
        {
            // If ExecuteDataset throws, ds still points at this empty DataSet, which the finally
            // block disposes before the exception reaches the caller. On success this reference is
            // replaced by the one ExecuteDataset returns. Every method below repeats this same
            // shape.
            DataSet ds = new DataSet();
            // There is no catch, so a SqlException, a timeout or a connection failure propagates
            // unchanged to whoever called this method.
            try
            {
                // The array length must equal the number of slots filled below. Adding a parameter
                // without raising the size throws IndexOutOfRangeException on the new assignment,
                // so keep the two in step in every method.
                SqlParameter[] p = new SqlParameter[10];
                // All ten values are sent on every call, whatever the Action is. A property left
                // null on cls gives a SqlParameter with a null Value, which ADO.NET sends as no
                // value, so the procedure's default applies. Passing SQL NULL would need
                // DBNull.Value instead.
                p[0] = new SqlParameter("@Action", cls.Action);
                p[1] = new SqlParameter("@Course_Type", cls.Course_Type);
                p[2] = new SqlParameter("@Course_Code", cls.Course_Code);
                p[3] = new SqlParameter("@Course_ID", cls.Course_ID);
                p[4] = new SqlParameter("@District_ID", cls.District_ID);
                p[5] = new SqlParameter("@College_Code", cls.College_Code);
                p[6] = new SqlParameter("@Student_Type", cls.Student_Type);
                p[7] = new SqlParameter("@Subject_Code", cls.Subject_Code);
                p[8] = new SqlParameter("@State_Name", cls.State_Name);
                p[9] = new SqlParameter("@Roll_No", cls.Roll_No);
                // The procedure name is passed together with CommandType.StoredProcedure, so the
                // string is a procedure name and not SQL text. Each result set the procedure emits
                // becomes one table in the DataSet, in the order it is emitted.
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Examination_Registration", p);
                // The return value is fixed here. The finally block below still runs before
                // control reaches the caller.
                return ds;
            }
            finally
            {
                // Dispose runs on the same instance that was just returned. DataSet.Dispose does
                // not clear the loaded tables, so the caller still reads the rows. The null check
                // covers ExecuteDataset handing back null.
                if (ds != null) ds.Dispose();
            }
        }
        //for Transactional Data Save
        public DataSet insert_Transaction_Emitra(string QueryType, string TransactionID, string Amount, string REQUESTID, string TRANSACTIONSTATUSCODE, string RECEIPTNO, string REMAININGWALLET, string TRANSAMT, string EMITRATIMESTAMP, string TRANSACTIONSTATUS, string MSG, string SSOTOKEN, string CHECKSUM, string Created_IP_Details, string Json_String, string Json_Response, string json_send)
        {
            // Same try/finally shape as Get_Master_Tbl_Details. All seventeen arguments arrive as
            // strings and are forwarded unchanged, with no trimming, validation or parsing.
            DataSet ds = new DataSet();
            try
            {
                // Seventeen slots, one per argument. For a stored procedure call, parameters are
                // matched by name, so the index order here does not need to follow the procedure's
                // declaration order.
                SqlParameter[] p = new SqlParameter[17];

                // @QueryType, not @Action, is the selector for this call. This method has no fixed
                // action of its own: the caller supplies it.
                p[0] = new SqlParameter("@QueryType", QueryType);
                p[1] = new SqlParameter("@TransactionID", TransactionID);
                // Amount, REMAININGWALLET and TRANSAMT are strings, so SqlParameter infers a text
                // type for them. Any conversion to a numeric column type is left to the database
                // side.
                p[2] = new SqlParameter("@Amount", Amount);
                p[3] = new SqlParameter("@REQUESTID", REQUESTID);
                p[4] = new SqlParameter("@TRANSACTIONSTATUSCODE", TRANSACTIONSTATUSCODE);
                p[5] = new SqlParameter("@RECEIPTNO", RECEIPTNO);
                p[6] = new SqlParameter("@REMAININGWALLET", REMAININGWALLET);
                p[7] = new SqlParameter("@TRANSAMT", TRANSAMT);
                p[8] = new SqlParameter("@EMITRATIMESTAMP", EMITRATIMESTAMP);
                p[9] = new SqlParameter("@TRANSACTIONSTATUS", TRANSACTIONSTATUS);
                p[10] = new SqlParameter("@MSG", MSG);
                p[11] = new SqlParameter("@SSOTOKEN", SSOTOKEN);
                p[12] = new SqlParameter("@CHECKSUM", CHECKSUM);
                p[13] = new SqlParameter("@Created_IP_Details", Created_IP_Details);
                // The three JSON values are raw text. This method neither serializes them nor
                // checks their shape, so their content is entirely up to the caller.
                p[14] = new SqlParameter("@Json_String", Json_String);
                p[15] = new SqlParameter("@Json_Response", Json_Response);
                p[16] = new SqlParameter("@json_send", json_send);
                // insert_Transaction_Emitra2020 sends the identical seventeen parameters through
                // ConnStr. The connection string is the only difference between the two methods.
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Transaction", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        //for Transactional Data Save original for 2020
        public DataSet insert_Transaction_Emitra2020(string QueryType, string TransactionID, string Amount, string REQUESTID, string TRANSACTIONSTATUSCODE, string RECEIPTNO, string REMAININGWALLET, string TRANSAMT, string EMITRATIMESTAMP, string TRANSACTIONSTATUS, string MSG, string SSOTOKEN, string CHECKSUM, string Created_IP_Details, string Json_String, string Json_Response, string json_send)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[17];

                p[0] = new SqlParameter("@QueryType", QueryType);
                p[1] = new SqlParameter("@TransactionID", TransactionID);
                p[2] = new SqlParameter("@Amount", Amount);
                p[3] = new SqlParameter("@REQUESTID", REQUESTID);
                p[4] = new SqlParameter("@TRANSACTIONSTATUSCODE", TRANSACTIONSTATUSCODE);
                p[5] = new SqlParameter("@RECEIPTNO", RECEIPTNO);
                p[6] = new SqlParameter("@REMAININGWALLET", REMAININGWALLET);
                p[7] = new SqlParameter("@TRANSAMT", TRANSAMT);
                p[8] = new SqlParameter("@EMITRATIMESTAMP", EMITRATIMESTAMP);
                p[9] = new SqlParameter("@TRANSACTIONSTATUS", TRANSACTIONSTATUS);
                p[10] = new SqlParameter("@MSG", MSG);
                p[11] = new SqlParameter("@SSOTOKEN", SSOTOKEN);
                p[12] = new SqlParameter("@CHECKSUM", CHECKSUM);
                p[13] = new SqlParameter("@Created_IP_Details", Created_IP_Details);
                p[14] = new SqlParameter("@Json_String", Json_String);
                p[15] = new SqlParameter("@Json_Response", Json_Response);
                p[16] = new SqlParameter("@json_send", json_send);
                // ConnStr here, not ConnStr21. A parameter added to one of the two Emitra methods
                // is not added to the other, so both need editing if the procedure's signature
                // changes.
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Transaction", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        //for for form Data save 
        public DataSet Get_Set_Student_Details(Cls_Variable_Registration cls)
        {
            // Sends Action and the three TT_ values from cls to the same procedure as
            // Get_Master_Tbl_Details, but with only four parameters. Parameters of that procedure
            // not listed here are not sent at all on this call.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[4];
                p[0] = new SqlParameter("@Action", cls.Action);
                // No SqlDbType or TypeName is set, so SqlParameter infers the SQL type from the
                // runtime type of each TT_ value. Whatever types cls holds therefore decide how
                // they travel.
                p[1] = new SqlParameter("@TT_Student_Details", cls.TT_Student_Details);
                p[2] = new SqlParameter("@TT_PreQualification_Details", cls.TT_PreQualification_Details);
                p[3] = new SqlParameter("@TT_Subject_Paper_Details", cls.TT_Subject_Paper_Details);

                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Examination_Registration", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        /// <summary>
        /// Takes no input and sends only the fixed action text. The result depends solely on what
        /// Proc_Student_Data returns on the ConnStr database.
        /// </summary>
        public DataSet CountCollegeStudentType()
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[1];
                p[0] = new SqlParameter("@Action", "CountCollegeStudentType");
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        /// <summary>
        /// Identical to CountCollegeStudentType except that it goes through ConnStr21. Here the
        /// suffix marks the ConnStr21 variant, the reverse of the 2020-suffixed methods, where the
        /// suffix marks the ConnStr one.
        /// </summary>
        public DataSet CountCollegeStudentType2021()
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[1];
                p[0] = new SqlParameter("@Action", "CountCollegeStudentType");
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        /// <summary>
        /// No key or filter is sent with get_student_data, so the procedure alone decides which
        /// rows come back.
        /// </summary>
        public DataSet Get_Student_Data()
        {

            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[1];
                p[0] = new SqlParameter("@Action", "get_student_data");
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        public DataSet Get_Student_Data_ID(string regno)
        {

            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "ViewDetailsByID");
                p[1] = new SqlParameter("@PK_Registration_ID", regno);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet Get_Student_Data_APPID(string regno)
        {

            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "ViewDetailsByAPPID");
                p[1] = new SqlParameter("@Form_No", regno);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet Get_Student_Data_APPID_2020(string regno)
        {

            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "ViewDetailsByAPPID");
                p[1] = new SqlParameter("@Form_No", regno);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        /// <summary>
        /// Differs from Get_Student_Data_APPID only in the action text. Nothing here checks which
        /// variant fits a given form, so the caller chooses between the plain, _UG and _PG methods.
        /// </summary>
        public DataSet Get_Student_Data_APPID_UG(string regno)
        {

            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "ViewDetailsByAPPID_UG");
                p[1] = new SqlParameter("@Form_No", regno);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        /// <summary>
        /// ConnStr twin of Get_Student_Data_APPID_UG.
        /// </summary>
        public DataSet Get_Student_Data_APPID_UG_2020(string regno)
        {

            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "ViewDetailsByAPPID_UG");
                p[1] = new SqlParameter("@Form_No", regno);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet Get_Student_Data_APPID_PG(string regno)
        {

            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "ViewDetailsByAPPID_PG");
                p[1] = new SqlParameter("@Form_No", regno);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        /// <summary>
        /// ConnStr twin of Get_Student_Data_APPID_PG. This name has no underscore before 2020,
        /// unlike Get_Student_Data_APPID_UG_2020, so search for both spellings when looking for the
        /// twins.
        /// </summary>
        public DataSet Get_Student_Data_APPID_PG2020(string regno)
        {

            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "ViewDetailsByAPPID_PG");
                p[1] = new SqlParameter("@Form_No", regno);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        // Update Bank Referance No from bank
        public DataSet UpdateBankRefNo(string formno, string BankReferenceNo, string MODE)
        {
            // Writes through ConnStr21 only. No method in this class sends UpdateBankRefNo to the
            // ConnStr database.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[4];
                p[0] = new SqlParameter("@Action", "UpdateBankRefNo");
                p[1] = new SqlParameter("@Form_No", formno);
                p[2] = new SqlParameter("@BankReferenceNo", BankReferenceNo);
                // MODE is passed exactly as given. This method does not restrict it to any set of
                // values.
                p[3] = new SqlParameter("@MODE", MODE);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        public DataSet insert_Transaction_paymentgate(string QueryType, string ENCData, string RESPONSEJSON, string CHECKSUMVALID, string MERCHANTCODE, string REQTIMESTAMP, string PRN, string AMOUNT, string PAIDAMOUNT, string SERVICEID, string TRANSACTIONID, string RECEIPTNO, string EMITRATIMESTAMP, string STATUS, string PAYMENTMODE, string PAYMENTMODEBID, string PAYMENTMODETIMESTAMP, string RESPONSECODE, string RESPONSEMESSAGE, string UDF1, string UDF2, string CHECKSUM)
        {

            // Forwards twenty-two gateway fields to Proc_Transaction on ConnStr21, with QueryType
            // as the selector, as in insert_Transaction_Emitra. CHECKSUMVALID is a string taken
            // from the caller, since no checksum is computed or verified in this method.
            DataSet ds = new DataSet();
            try
            {
                // Proc_Transaction receives different parameter sets from the Emitra, paymentgate
                // and ICICI methods. Any parameter a given method leaves out is not sent at all.
                SqlParameter[] p = new SqlParameter[22];
                p[0] = new SqlParameter("@QueryType", QueryType);
                p[1] = new SqlParameter("@ENCData", ENCData);
                p[2] = new SqlParameter("@RESPONSEJSON", RESPONSEJSON);
                p[3] = new SqlParameter("@CHECKSUMVALID", CHECKSUMVALID);
                p[4] = new SqlParameter("@MERCHANTCODE", MERCHANTCODE);
                p[5] = new SqlParameter("@REQTIMESTAMP", REQTIMESTAMP);
                p[6] = new SqlParameter("@PRN", PRN);
                // AMOUNT and PAIDAMOUNT are both strings passed through unchanged. Nothing here
                // compares them or checks that they parse as numbers.
                p[7] = new SqlParameter("@AMOUNT", AMOUNT);
                p[8] = new SqlParameter("@PAIDAMOUNT", PAIDAMOUNT);
                p[9] = new SqlParameter("@SERVICEID", SERVICEID);
                p[10] = new SqlParameter("@TRANSACTIONID", TRANSACTIONID);
                p[11] = new SqlParameter("@RECEIPTNO", RECEIPTNO);
                p[12] = new SqlParameter("@EMITRATIMESTAMP", EMITRATIMESTAMP);
                p[13] = new SqlParameter("@STATUS", STATUS);
                p[14] = new SqlParameter("@PAYMENTMODE", PAYMENTMODE);
                p[15] = new SqlParameter("@PAYMENTMODEBID", PAYMENTMODEBID);
                p[16] = new SqlParameter("@PAYMENTMODETIMESTAMP", PAYMENTMODETIMESTAMP);
                p[17] = new SqlParameter("@RESPONSECODE", RESPONSECODE);
                p[18] = new SqlParameter("@RESPONSEMESSAGE", RESPONSEMESSAGE);
                p[19] = new SqlParameter("@UDF1", UDF1);
                p[20] = new SqlParameter("@UDF2", UDF2);
                p[21] = new SqlParameter("@CHECKSUM", CHECKSUM);
                // The only difference from insert_Transaction_paymentgate2020 is this ConnStr21
                // connection string. The parameter lists must be kept identical by hand.
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Transaction", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        //Proc_Transaction 2020
        public DataSet insert_Transaction_paymentgate2020(string QueryType, string ENCData, string RESPONSEJSON, string CHECKSUMVALID, string MERCHANTCODE, string REQTIMESTAMP, string PRN, string AMOUNT, string PAIDAMOUNT, string SERVICEID, string TRANSACTIONID, string RECEIPTNO, string EMITRATIMESTAMP, string STATUS, string PAYMENTMODE, string PAYMENTMODEBID, string PAYMENTMODETIMESTAMP, string RESPONSECODE, string RESPONSEMESSAGE, string UDF1, string UDF2, string CHECKSUM)
        {

            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[22];
                p[0] = new SqlParameter("@QueryType", QueryType);
                p[1] = new SqlParameter("@ENCData", ENCData);
                p[2] = new SqlParameter("@RESPONSEJSON", RESPONSEJSON);
                p[3] = new SqlParameter("@CHECKSUMVALID", CHECKSUMVALID);
                p[4] = new SqlParameter("@MERCHANTCODE", MERCHANTCODE);
                p[5] = new SqlParameter("@REQTIMESTAMP", REQTIMESTAMP);
                p[6] = new SqlParameter("@PRN", PRN);
                p[7] = new SqlParameter("@AMOUNT", AMOUNT);
                p[8] = new SqlParameter("@PAIDAMOUNT", PAIDAMOUNT);
                p[9] = new SqlParameter("@SERVICEID", SERVICEID);
                p[10] = new SqlParameter("@TRANSACTIONID", TRANSACTIONID);
                p[11] = new SqlParameter("@RECEIPTNO", RECEIPTNO);
                p[12] = new SqlParameter("@EMITRATIMESTAMP", EMITRATIMESTAMP);
                p[13] = new SqlParameter("@STATUS", STATUS);
                p[14] = new SqlParameter("@PAYMENTMODE", PAYMENTMODE);
                p[15] = new SqlParameter("@PAYMENTMODEBID", PAYMENTMODEBID);
                p[16] = new SqlParameter("@PAYMENTMODETIMESTAMP", PAYMENTMODETIMESTAMP);
                p[17] = new SqlParameter("@RESPONSECODE", RESPONSECODE);
                p[18] = new SqlParameter("@RESPONSEMESSAGE", RESPONSEMESSAGE);
                p[19] = new SqlParameter("@UDF1", UDF1);
                p[20] = new SqlParameter("@UDF2", UDF2);
                p[21] = new SqlParameter("@CHECKSUM", CHECKSUM);
                // ConnStr, matching the other methods whose names end in 2020.
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Transaction", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        // Reprint Form Data

        public DataSet Reprint_Form(string frmrefno, string dob)
        {
            // Needs both the form reference number and dob. Both go as strings with no parsing
            // here, so the caller must send dob in a format the procedure can match.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[3];
                p[0] = new SqlParameter("@Action", "ReprintForm");
                p[1] = new SqlParameter("@Form_Reference_No", frmrefno);
                p[2] = new SqlParameter("@dob", dob);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        /// <summary>
        /// ConnStr twin of Reprint_Form, with the same two keys and the same action text.
        /// </summary>
        public DataSet Reprint_Form2020(string frmrefno, string dob)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[3];
                p[0] = new SqlParameter("@Action", "ReprintForm");
                p[1] = new SqlParameter("@Form_Reference_No", frmrefno);
                p[2] = new SqlParameter("@dob", dob);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet searchbyform(string frmrefno)
        {
            // Sends the same @Form_Reference_No as Reprint_Form, but with no dob alongside it, so
            // only the reference number reaches the procedure.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "searchbyform");
                p[1] = new SqlParameter("@Form_Reference_No", frmrefno);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet searchbyform2020(string frmrefno)
        {
            // ConnStr twin of searchbyform.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "searchbyform");
                p[1] = new SqlParameter("@Form_Reference_No", frmrefno);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet getotp2020()
        {
            // Takes no argument and sends only the action text on ConnStr. This class has no
            // ConnStr21 counterpart for it.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[1];
                p[0] = new SqlParameter("@Action", "getotp2020");
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public  DataSet getprovisionaldata(string formno)
        {
            // Sends the form number as @Form_No on ConnStr. ViewProvisionalDetail, further down,
            // sends the same key under a different action.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "getprovisionaldata");
                p[1] = new SqlParameter("@Form_No", formno);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet CheckPaymentStatus(string frmrefno)
        {
            // Keyed by @Form_Reference_No, and only on the ConnStr database. No ConnStr21 version
            // exists in this class, so forms held there are not reachable through this method.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "CheckPaymentStatus");
                p[1] = new SqlParameter("@Form_Reference_No", frmrefno);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        public DataSet Search_Ref_Number(string name, string fname, string mob, string dob)
        {
            // All four values are always sent. An empty string goes in as an empty value, while a
            // null goes in as no value, so the two can behave differently in the procedure.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[5];
                p[0] = new SqlParameter("@Action", "Searchreferenceno");
                p[1] = new SqlParameter("@Student_Name_English", name);
                p[2] = new SqlParameter("@Father_Name_English", fname);
                p[3] = new SqlParameter("@Mobile_No", mob);
                // This parameter is spelled @DOB, while Reprint_Form spells its date parameter
                // @dob. Each name is sent exactly as written.
                p[4] = new SqlParameter("@DOB", dob);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet Search_Ref_Number2020(string name, string fname, string mob, string dob)
        {
            // ConnStr twin of Search_Ref_Number, with the same four parameters.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[5];
                p[0] = new SqlParameter("@Action", "Searchreferenceno");
                p[1] = new SqlParameter("@Student_Name_English", name);
                p[2] = new SqlParameter("@Father_Name_English", fname);
                p[3] = new SqlParameter("@Mobile_No", mob);
                p[4] = new SqlParameter("@DOB", dob);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        //Proc_Transaction icici
        public DataSet Insert_Transaction_ICICI(cls_payment_icici cls)
        {
            // Copies nineteen properties of cls into parameters and sends them on ConnStr21. The
            // action comes from cls.Action, not from a fixed string, so the caller sets it before
            // calling.
            DataSet ds = new DataSet();
            try
            {
                // The parameter set and its order are identical across Insert_Transaction_ICICI,
                // ICICI2020, ICICI_EVAL and ICICI_RECOVERY. Only the connection string differs:
                // ConnStr21 for the plain and RECOVERY versions, ConnStr for the 2020 and EVAL
                // ones.
                SqlParameter[] p = new SqlParameter[19];
                p[0] = new SqlParameter("@Action", cls.Action);
                p[1] = new SqlParameter("@ResponseCode", cls.ResponseCode);
                p[2] = new SqlParameter("@UniqueRefNumber", cls.UniqueRefNumber);
                p[3] = new SqlParameter("@ServiceTaxAmount", cls.ServiceTaxAmount);
                p[4] = new SqlParameter("@ProcessingFeeAmount", cls.ProcessingFeeAmount);
                p[5] = new SqlParameter("@TotalAmount", cls.TotalAmount);
                p[6] = new SqlParameter("@TransactionAmount", cls.TransactionAmount);
                p[7] = new SqlParameter("@TransactionDate", cls.TransactionDate);
                p[8] = new SqlParameter("@InterchangeValue", cls.InterchangeValue);
                p[9] = new SqlParameter("@TDR", cls.TDR);
                p[10] = new SqlParameter("@PaymentMode", cls.PaymentMode);
                p[11] = new SqlParameter("@SubMerchantId", cls.SubMerchantId);
                p[12] = new SqlParameter("@ReferenceNo", cls.ReferenceNo);
                p[13] = new SqlParameter("@ID", cls.ID);
                p[14] = new SqlParameter("@RS", cls.RS);
                p[15] = new SqlParameter("@TPS", cls.TPS);
                p[16] = new SqlParameter("@mandatoryfields", cls.mandatoryfields);
                p[17] = new SqlParameter("@optionalfields", cls.optionalfields);
                p[18] = new SqlParameter("@RSV", cls.RSV);

                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Transaction", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        //Proc_Transaction icici original 2020
        public DataSet Insert_Transaction_ICICI2020(cls_payment_icici cls)
        {
            // ConnStr version of Insert_Transaction_ICICI.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[19];
                p[0] = new SqlParameter("@Action", cls.Action);
                p[1] = new SqlParameter("@ResponseCode", cls.ResponseCode);
                p[2] = new SqlParameter("@UniqueRefNumber", cls.UniqueRefNumber);
                p[3] = new SqlParameter("@ServiceTaxAmount", cls.ServiceTaxAmount);
                p[4] = new SqlParameter("@ProcessingFeeAmount", cls.ProcessingFeeAmount);
                p[5] = new SqlParameter("@TotalAmount", cls.TotalAmount);
                p[6] = new SqlParameter("@TransactionAmount", cls.TransactionAmount);
                p[7] = new SqlParameter("@TransactionDate", cls.TransactionDate);
                p[8] = new SqlParameter("@InterchangeValue", cls.InterchangeValue);
                p[9] = new SqlParameter("@TDR", cls.TDR);
                p[10] = new SqlParameter("@PaymentMode", cls.PaymentMode);
                p[11] = new SqlParameter("@SubMerchantId", cls.SubMerchantId);
                p[12] = new SqlParameter("@ReferenceNo", cls.ReferenceNo);
                p[13] = new SqlParameter("@ID", cls.ID);
                p[14] = new SqlParameter("@RS", cls.RS);
                p[15] = new SqlParameter("@TPS", cls.TPS);
                p[16] = new SqlParameter("@mandatoryfields", cls.mandatoryfields);
                p[17] = new SqlParameter("@optionalfields", cls.optionalfields);
                p[18] = new SqlParameter("@RSV", cls.RSV);

                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Transaction", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet Insert_Transaction_ICICI_EVAL(cls_payment_icici cls)
        {
            // Uses the same parameters as Insert_Transaction_ICICI but goes through ConnStr.
            // Moving a caller between the two changes which database is written.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[19];
                p[0] = new SqlParameter("@Action", cls.Action);
                p[1] = new SqlParameter("@ResponseCode", cls.ResponseCode);
                p[2] = new SqlParameter("@UniqueRefNumber", cls.UniqueRefNumber);
                p[3] = new SqlParameter("@ServiceTaxAmount", cls.ServiceTaxAmount);
                p[4] = new SqlParameter("@ProcessingFeeAmount", cls.ProcessingFeeAmount);
                p[5] = new SqlParameter("@TotalAmount", cls.TotalAmount);
                p[6] = new SqlParameter("@TransactionAmount", cls.TransactionAmount);
                p[7] = new SqlParameter("@TransactionDate", cls.TransactionDate);
                p[8] = new SqlParameter("@InterchangeValue", cls.InterchangeValue);
                p[9] = new SqlParameter("@TDR", cls.TDR);
                p[10] = new SqlParameter("@PaymentMode", cls.PaymentMode);
                p[11] = new SqlParameter("@SubMerchantId", cls.SubMerchantId);
                p[12] = new SqlParameter("@ReferenceNo", cls.ReferenceNo);
                p[13] = new SqlParameter("@ID", cls.ID);
                p[14] = new SqlParameter("@RS", cls.RS);
                p[15] = new SqlParameter("@TPS", cls.TPS);
                p[16] = new SqlParameter("@mandatoryfields", cls.mandatoryfields);
                p[17] = new SqlParameter("@optionalfields", cls.optionalfields);
                p[18] = new SqlParameter("@RSV", cls.RSV);

                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Transaction", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet Insert_Transaction_ICICI_RECOVERY(cls_payment_icici cls)
        {
            // Goes through ConnStr21, as Insert_Transaction_ICICI does. The two methods send
            // identical parameters, so any difference in effect comes only from cls.Action and the
            // values passed in.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[19];
                p[0] = new SqlParameter("@Action", cls.Action);
                p[1] = new SqlParameter("@ResponseCode", cls.ResponseCode);
                p[2] = new SqlParameter("@UniqueRefNumber", cls.UniqueRefNumber);
                p[3] = new SqlParameter("@ServiceTaxAmount", cls.ServiceTaxAmount);
                p[4] = new SqlParameter("@ProcessingFeeAmount", cls.ProcessingFeeAmount);
                p[5] = new SqlParameter("@TotalAmount", cls.TotalAmount);
                p[6] = new SqlParameter("@TransactionAmount", cls.TransactionAmount);
                p[7] = new SqlParameter("@TransactionDate", cls.TransactionDate);
                p[8] = new SqlParameter("@InterchangeValue", cls.InterchangeValue);
                p[9] = new SqlParameter("@TDR", cls.TDR);
                p[10] = new SqlParameter("@PaymentMode", cls.PaymentMode);
                p[11] = new SqlParameter("@SubMerchantId", cls.SubMerchantId);
                p[12] = new SqlParameter("@ReferenceNo", cls.ReferenceNo);
                p[13] = new SqlParameter("@ID", cls.ID);
                p[14] = new SqlParameter("@RS", cls.RS);
                p[15] = new SqlParameter("@TPS", cls.TPS);
                p[16] = new SqlParameter("@mandatoryfields", cls.mandatoryfields);
                p[17] = new SqlParameter("@optionalfields", cls.optionalfields);
                p[18] = new SqlParameter("@RSV", cls.RSV);

                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Transaction", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        //2020
        public DataSet ViewProvisionalDetail(string regno)
        {

            // Sends regno as @Form_No to Proc_Student_Data on ConnStr.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "ViewProvisionalDetail");
                p[1] = new SqlParameter("@Form_No", regno);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet provisionalqualification(string pk_Reg_Id)
        {

            // Keyed by @PK_Registration_ID rather than by form number, so the caller needs the
            // registration ID for this call. It runs on ConnStr.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "provisionalqualification");
                p[1] = new SqlParameter("@PK_Registration_ID", pk_Reg_Id);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        public DataSet getdegreeCorrectionlogin(string Roll_No)
        {
            // Uses SP_DegreeCorrection on ConnStr with @Roll_No. The 2018_19 methods below send
            // the roll number as @ROLLNO instead, and that name difference must be kept if the two
            // groups are ever merged.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "getdegreeCorrectionlogin");
                p[1] = new SqlParameter("@Roll_No", Roll_No);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "SP_DegreeCorrection", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet viewdegreedetail(string regno)
        {
            // regno is sent as @Roll_No here, despite its name.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "viewdegreedetail");
                p[1] = new SqlParameter("@Roll_No", regno);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "SP_DegreeCorrection", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet updatecorrection(string regno, string NoCorrection, string CorrectionRemark, string ModifiedSNameEnglish, string ModifiedSNameHindi)
        {
            // Sends the correction choice, the remark and both modified names in one call.
            // NoCorrection is a string passed through unchanged, so whatever flag values the
            // procedure expects must come from the caller.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[6];
                p[0] = new SqlParameter("@Action", "updatecorrection");
                p[1] = new SqlParameter("@Roll_No", regno);
                p[2] = new SqlParameter("@NoCorrection", NoCorrection);
                p[3] = new SqlParameter("@CorrectionRemark", CorrectionRemark);
                p[4] = new SqlParameter("@ModifiedSNameEnglish", ModifiedSNameEnglish);
                p[5] = new SqlParameter("@ModifiedSNameHindi", ModifiedSNameHindi);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "SP_DegreeCorrection", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        //For 2018_19 degree
        public DataSet getdegreeCorrlogin2018_19(string ROLLNO)
        {
            // Same procedure as getdegreeCorrectionlogin but a different action text and the
            // @ROLLNO spelling.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "getdegreeCorrlogin2018_19");
                p[1] = new SqlParameter("@ROLLNO", ROLLNO);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "SP_DegreeCorrection", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet viewdegdetail_2018_19(string regno)
        {
            // Uses @ROLLNO, matching getdegreeCorrlogin2018_19.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "viewdegdetail_2018_19");
                p[1] = new SqlParameter("@ROLLNO", regno);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "SP_DegreeCorrection", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet updatecorrsession2018_19(string regno, string NoCorrection, string CorrectionRemark, string ModifiedSNameEnglish, string ModifiedSNameHindi)
        {
            // Mirrors updatecorrection field for field. Only the action text and the roll-number
            // parameter name differ.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[6];
                p[0] = new SqlParameter("@Action", "updatecorrsession2018_19");
                p[1] = new SqlParameter("@ROLLNO", regno);
                p[2] = new SqlParameter("@NoCorrection", NoCorrection);
                p[3] = new SqlParameter("@CorrectionRemark", CorrectionRemark);
                p[4] = new SqlParameter("@ModifiedSNameEnglish", ModifiedSNameEnglish);
                p[5] = new SqlParameter("@ModifiedSNameHindi", ModifiedSNameHindi);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "SP_DegreeCorrection", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        public DataSet ViewAllProvisionalDetail()
        {
            // Sends only the action, so no key narrows the rows, unlike ViewProvisionalDetail,
            // which passes @Form_No.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[1];
                p[0] = new SqlParameter("@Action", "ViewAllProvisionalDetail");

                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        //for discrepancy
        public  DataSet bindYearPart()
        {
            // Runs on SP_Discrepancy through ConnStr21. None of the discrepancy or fresh-form
            // methods has a ConnStr twin.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[1];
                p[0] = new SqlParameter("@Action", "bindYearPart");
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet bindComYearPart()
        {
            // Differs from bindYearPart only in the action text.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[1];
                p[0] = new SqlParameter("@Action", "bindComYearPart");
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet bindPaperCount(string Exam)
        {
            // Exam is passed as given, with no check for empty or null.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "bindPaperCount");
                p[1] = new SqlParameter("@Exam", Exam);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        // for Discrepancy Report
        public DataSet BindCourseForDescripancy(string Year_Part)
        {
            // Sends the single-letter action "A" with @Year_Part. The Year_Part methods that
            // follow differ from it only in their action text.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "A");
                p[1] = new SqlParameter("@Year_Part", Year_Part);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        public DataSet Bind_BSC_BED(string Year_Part)
        {
            // Same shape as BindCourseForDescripancy. The three Bind_BSC_BED methods differ only
            // in the action text they send.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "Bind_BSC_BED");
                p[1] = new SqlParameter("@Year_Part", Year_Part);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet Bind_BSC_BED_II(string Year_Part)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "Bind_BSC_BED_II");
                p[1] = new SqlParameter("@Year_Part", Year_Part);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet Bind_BSC_BED_III(string Year_Part)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "Bind_BSC_BED_III");
                p[1] = new SqlParameter("@Year_Part", Year_Part);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        // Bind Course for B.A.
        public DataSet BindCourseDescr_BA_III(string Year_Part)
        {
            // Year_Part goes in as a string, exactly as the caller supplies it.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "BindCourseDescr_BA_III");
                p[1] = new SqlParameter("@Year_Part", Year_Part);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet BA_HONS_POL_SCIENCE_PART_I(string Year_Part)
        {
            // One more action on SP_Discrepancy that takes Year_Part as its only filter.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "BA_HONS_POL_SCIENCE_PART_I");
                p[1] = new SqlParameter("@Year_Part", Year_Part);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet Bind_MSC_PREVIOUS_ZOOLOGY(string Year_Part)
        {
            // Bind_MSC_PREVIOUS_ZOOLOGY and Bind_MSc_Previous_Zoology_Paper send different action
            // texts to the same procedure.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "Bind_MSC_PREVIOUS_ZOOLOGY");
                p[1] = new SqlParameter("@Year_Part", Year_Part);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet Bind_MSc_Previous_Zoology_Paper(string Year_Part)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "Bind_MSc_Previous_Zoology_Paper");
                p[1] = new SqlParameter("@Year_Part", Year_Part);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        public DataSet Bind_Ug_Paper(string Year_Part)
        {
            // Same Year_Part pattern, with the Bind_Ug_Paper action.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "Bind_Ug_Paper");
                p[1] = new SqlParameter("@Year_Part", Year_Part);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        public DataSet MainPaper_Discrepancy(string Fk_Course_Id)
        {
            // Filters by @Fk_Course_Id instead of Year_Part, still on SP_Discrepancy.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "MainPaper_Discrepancy");
                p[1] = new SqlParameter("@Fk_Course_Id", Fk_Course_Id);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        //Paper wise Com discrepancy 
        public DataSet ComPaper_Discrepancy(string Fk_Course_Id)
        {
            // Its action text repeats the method name, but the call goes to a separate procedure,
            // SP_Com_PaperDiscrepancy, rather than SP_Discrepancy.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "ComPaper_Discrepancy");
                p[1] = new SqlParameter("@Fk_Course_Id", Fk_Course_Id);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_Com_PaperDiscrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        //non creamy layercom screen

        public DataSet NC_ComPaper_Discrepancy(string Fk_Course_Id)
        {
            // The only call in this class that sends neither @Action nor @QueryType. The procedure
            // receives just @Fk_Course_Id.
            DataSet ds = new DataSet();
            try
            {
                // Array of one slot. Adding an action parameter later means raising its size to
                // two.
                SqlParameter[] p = new SqlParameter[1];
              
                p[0] = new SqlParameter("@Fk_Course_Id", Fk_Course_Id);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_NC_ComPaper_Discrepancy", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        //for fresh form Details Monitring

        public DataSet bindYearPartForFreshForm()
        {
            // Sends the same action text as bindYearPart, but to SP_FreshFromDetail, so each call
            // returns whatever its own procedure defines for that action.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[1];
                p[0] = new SqlParameter("@Action", "bindYearPart");
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_FreshFromDetail", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }


        public DataSet bindfreshfordetail(string Year_Part, string Student_Type)
        {
            // Both filters are sent on every call. A null Student_Type goes in as no value rather
            // than as SQL NULL.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[3];
                p[0] = new SqlParameter("@Action", "bindfreshfordetail");
                p[1] = new SqlParameter("@Year_Part", Year_Part);
                p[2] = new SqlParameter("@Student_Type", Student_Type);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_FreshFromDetail", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        public DataSet GetDetail(string Form_No)
        {
            // The method name and the action text differ: GetDetail sends binddetail, keyed by
            // @Form_No.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] p = new SqlParameter[2];
                p[0] = new SqlParameter("@Action", "binddetail");
                p[1] = new SqlParameter("@Form_No", Form_No);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "SP_FreshFromDetail", p);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

    }
}
