/*
 * Wraps stored procedure calls for examination registration, student lookups and payment
 * transaction records, returning whatever DataSet SqlHelper.ExecuteDataset yields. The constructor
 * copies ConnectionStr21 from a new clscnSetting, and every method sends its call through that
 * string. Registration calls go to Proc_Examination_Registration_Senior, lookups to
 * Proc_Student_Data and transaction inserts to Proc_Transaction. An @Action or @QueryType value
 * picks the request within each shared procedure. Methods use try/finally without catch, so any
 * SQL or connection exception propagates unchanged.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DL_LANBELIO_UNIVERSITY
{
    public class DL_Examination_Registration_Senior
    {
        /// <summary>
        /// Assigned once in the constructor; each method reads it and none writes it.
        /// </summary>
        string ConnStr;
        public DL_Examination_Registration_Senior()
        {
            clscnSetting _cln = new clscnSetting();
            ConnStr = _cln.ConnectionStr21;
        }

        /// <summary>
        /// Sends the selection fields from cls, including Ordnance_Type, to
        /// Proc_Examination_Registration_Senior; cls.Action must name a request the procedure
        /// recognises, because Get_Set_Student_Details calls the same procedure.
        /// </summary>
        public DataSet Get_Master_Tbl_Details(Cls_Variable_Registration cls)
        {
            // Overwritten by the query result on success; on failure only this placeholder is
            // disposed before the exception leaves the method.
            DataSet ds = new DataSet();
            try
            {
                // Any cls property that is null yields a parameter with a null Value, which
                // SqlClient omits from the call, leaving the procedure's default or raising a
                // missing-parameter error.
                SqlParameter[] param = {
                        new SqlParameter ("@Action", cls.Action),
                        new SqlParameter ("@Course_Type", cls.Course_Type),
                        new SqlParameter ("@Course_Code", cls.Course_Code),
                        new SqlParameter ("@Course_ID", cls.Course_ID),
                        new SqlParameter ("@District_ID", cls.District_ID),
                        new SqlParameter ("@College_Code", cls.College_Code),
                        new SqlParameter ("@Student_Type", cls.Student_Type),
                        new SqlParameter ("@Subject_Code", cls.Subject_Code),
                        new SqlParameter ("@State_Name", cls.State_Name),
                        new SqlParameter ("@Roll_No", cls.Roll_No),
                        new SqlParameter ("@Gender", cls.Gender),
                        new SqlParameter ("@Commerce_Student",cls.Commerce_Student),
                        new SqlParameter ("@Ordnance_Type", cls.Ordnance_Type),
                        new SqlParameter ("@Page_Name", cls.Page_Name),
                   };

                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Examination_Registration_Senior", param);
                return ds;
            }
            finally
            {
                // The finally block runs after the return expression is evaluated, so the object
                // handed back is the one Dispose was called on.
                if (ds != null) ds.Dispose();
            }
        }

        public DataSet insert_Transaction_Emitra(string QueryType, string TransactionID, string Amount, string REQUESTID, string TRANSACTIONSTATUSCODE, string RECEIPTNO, string REMAININGWALLET, string TRANSAMT, string EMITRATIMESTAMP, string TRANSACTIONSTATUS, string MSG, string SSOTOKEN, string CHECKSUM, string Created_IP_Details, string Json_String, string Json_Response,string json_send)
        {
            DataSet ds = new DataSet();
            try
            {
                // String arguments make SqlClient infer NVarChar, so numeric amounts such as
                // Amount, TRANSAMT and REMAININGWALLET reach the server as text.
                SqlParameter[] param = {
                        new SqlParameter ("@QueryType", QueryType),
                        new SqlParameter ("@TransactionID", TransactionID),
                        new SqlParameter ("@Amount", Amount),
                        new SqlParameter ("@REQUESTID", REQUESTID),
                        new SqlParameter ("@TRANSACTIONSTATUSCODE", TRANSACTIONSTATUSCODE),
                        new SqlParameter ("@RECEIPTNO", RECEIPTNO),
                        new SqlParameter ("@REMAININGWALLET", REMAININGWALLET),
                        new SqlParameter ("@TRANSAMT", TRANSAMT),
                        new SqlParameter ("@EMITRATIMESTAMP", EMITRATIMESTAMP),
                        new SqlParameter ("@TRANSACTIONSTATUS", TRANSACTIONSTATUS),
                        new SqlParameter ("@MSG", MSG),
                        new SqlParameter ("@SSOTOKEN", SSOTOKEN),
                        new SqlParameter ("@CHECKSUM", CHECKSUM),
                        new SqlParameter ("@Created_IP_Details", Created_IP_Details),
                        new SqlParameter ("@Json_String", Json_String),
                        new SqlParameter ("@Json_Response", Json_Response),
                        new SqlParameter ("@json_send",json_send),
                   };

                // Parameters for a stored procedure bind by name, so the array order is free, but
                // a misspelt name makes the call fail.
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Transaction", param);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        /// <summary>
        /// Saves or reads a full registration on Proc_Examination_Registration_Senior; beyond the
        /// shared fields it also sends Ordnance_Type, Exam_Type and a fourth marksheet value.
        /// </summary>
        public DataSet Get_Set_Student_Details(Cls_Variable_Registration cls)
        {
            DataSet ds = new DataSet();
            try
            {
                // cls.marksheet1 to marksheet4 fill @Marksheet_i_Prev, @Marksheet_ii_Final,
                // @Marksheet_iii_ex and @Marksheet_iv_ex in that order, so swapping properties in
                // cls moves a file to another slot.
                SqlParameter[] param = {
                        new SqlParameter ("@Action", cls.Action),
                        new SqlParameter ("@TT_Student_Details", cls.TT_Student_Details),
                        new SqlParameter ("@TT_PreQualification_Details", cls.TT_PreQualification_Details),
                        new SqlParameter ("@TT_Subject_Paper_Details", cls.TT_Subject_Paper_Details),
                        new SqlParameter ("@Comp_Mark_1", cls.Comp_Mark_1),
                        new SqlParameter ("@Comp_Mark_2", cls.Comp_Mark_2),
                        new SqlParameter ("@Comp_Mark_3", cls.Comp_Mark_3),
                        new SqlParameter("@Ordnance_Type", cls.Ordnance_Type),
                        new SqlParameter("@Exam_Type", cls.Exam_Type ),
                        new SqlParameter("@Last_RollNo", cls.Last_RollNo),
                        new SqlParameter ("@Marksheet_i_Prev", cls.marksheet1),
                        new SqlParameter ("@Marksheet_ii_Final", cls.marksheet2),
                        new SqlParameter ("@Marksheet_iii_ex", cls.marksheet3),
                        new SqlParameter ("@Marksheet_iv_ex", cls.marksheet4),
                   };

                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Examination_Registration_Senior", param);
                return ds;
            }
            finally
            {
                // Disposal happens whether the call succeeds or throws; on success the returned
                // reference is the disposed object.
                if (ds != null) ds.Dispose();
            }
        }

        public DataSet Get_Student_Data()
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] param = {
                                new SqlParameter ("@Action", "get_student_data"),
                   };
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", param);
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
                SqlParameter[] param = {
                                new SqlParameter ("@Action", "ViewDetailsByID"),
                                new SqlParameter ("@PK_Registration_ID", regno)
                   };
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", param);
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
                SqlParameter[] param = {
                                new SqlParameter ("@Action", "ViewDetailsByAPPID"),
                                new SqlParameter ("@Form_No", regno)
                   };
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", param);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        /// <summary>
        /// Writes twenty-two strings to Proc_Transaction, led by QueryType and ENCData; each
        /// argument maps to the parameter of the same name, so callers must keep the long
        /// positional argument list in order.
        /// </summary>
        public DataSet insert_Transaction_paymentgate(string QueryType,string ENCData, string RESPONSEJSON, string CHECKSUMVALID, string MERCHANTCODE, string REQTIMESTAMP, string PRN, string AMOUNT, string PAIDAMOUNT, string SERVICEID, string TRANSACTIONID, string RECEIPTNO, string EMITRATIMESTAMP, string STATUS, string PAYMENTMODE, string PAYMENTMODEBID, string PAYMENTMODETIMESTAMP, string RESPONSECODE, string RESPONSEMESSAGE, string UDF1, string UDF2, string CHECKSUM)
        {
            DataSet ds = new DataSet();
            try
            {
                // Null arguments are left out of the call, so fields such as UDF1, UDF2 or
                // PAYMENTMODEBID rely on defaults in the procedure when absent.
                SqlParameter[] param = {
                              new SqlParameter ("@QueryType", QueryType),
                        new SqlParameter ("@ENCData", ENCData),
                        new SqlParameter ("@RESPONSEJSON", RESPONSEJSON),
                        new SqlParameter ("@CHECKSUMVALID", CHECKSUMVALID),
                        new SqlParameter ("@MERCHANTCODE", MERCHANTCODE),
                        new SqlParameter ("@REQTIMESTAMP", REQTIMESTAMP),
                        new SqlParameter ("@PRN", PRN),
                        new SqlParameter ("@AMOUNT", AMOUNT),
                        new SqlParameter ("@PAIDAMOUNT", PAIDAMOUNT),
                        new SqlParameter ("@SERVICEID", SERVICEID),
                        new SqlParameter ("@TRANSACTIONID", TRANSACTIONID),
                        new SqlParameter ("@RECEIPTNO", RECEIPTNO),
                        new SqlParameter ("@EMITRATIMESTAMP", EMITRATIMESTAMP),
                        new SqlParameter ("@STATUS", STATUS),
                        new SqlParameter ("@PAYMENTMODE", PAYMENTMODE),
                        new SqlParameter ("@PAYMENTMODEBID", PAYMENTMODEBID),
                        new SqlParameter ("@PAYMENTMODETIMESTAMP", PAYMENTMODETIMESTAMP),
                        new SqlParameter ("@RESPONSECODE", RESPONSECODE),
                        new SqlParameter ("@RESPONSEMESSAGE", RESPONSEMESSAGE),
                        new SqlParameter ("@UDF1", UDF1),
                        new SqlParameter ("@UDF2", UDF2),
                        new SqlParameter ("@CHECKSUM", CHECKSUM),

                   };

                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Transaction", param);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
    }
}
