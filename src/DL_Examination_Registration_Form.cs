/*
 * Wraps calls to three SQL Server stored procedures for the examination registration form. Each
 * public method packs its arguments into a fixed-size SqlParameter array, runs one procedure
 * through SqlHelper.ExecuteDataset against the connection string captured by the constructor, and
 * returns the resulting DataSet. Lookups and the student save go to
 * Proc_Examination_Registration_Form, student reads go to Proc_Student_Data, and both payment
 * recorders go to Proc_Transaction. Apart from that connection string the methods keep no state,
 * so they can be called in any order once the object exists.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DL_LANBELIO_UNIVERSITY
{
    public class DL_Examination_Registration_Form
    {
        /// <summary>
        /// Connection string set once in the constructor and shared by every method of this
        /// instance; nothing reassigns it afterwards.
        /// </summary>
        string ConnStr;

        /// <summary>
        /// Reads ConnectionStr21 from a newly created clscnSetting, so each instance keeps the
        /// value that setting held when the instance was built.
        /// </summary>
        public DL_Examination_Registration_Form()
        {
            clscnSetting clscnSetting = new clscnSetting();
            ConnStr = clscnSetting.ConnectionStr21;
        }

        public DataSet Get_Master_Tbl_Details(Cls_Variable_Registration cls)
        {
            // Starts as an empty DataSet so the finally block still has an object to dispose when
            // ExecuteDataset throws before assigning a result.
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] parameters;
                // The array length must equal the number of slots filled below: a larger count
                // leaves null entries in the array handed to SqlHelper, and a smaller one makes
                // the last assignment throw IndexOutOfRangeException.
                parameters = new SqlParameter[13];

                parameters[0] = new SqlParameter("@Action", cls.Action);
                parameters[1] = new SqlParameter("@Course_Type", cls.Course_Type);
                parameters[2] = new SqlParameter("@Course_Code", cls.Course_Code);
                parameters[3] = new SqlParameter("@Course_ID", cls.Course_ID);
                parameters[4] = new SqlParameter("@District_ID", cls.District_ID);
                parameters[5] = new SqlParameter("@College_Code", cls.College_Code);
                parameters[6] = new SqlParameter("@Student_Type", cls.Student_Type);
                parameters[7] = new SqlParameter("@Subject_Code", cls.Subject_Code);
                parameters[8] = new SqlParameter("@State_Name", cls.State_Name);
                parameters[9] = new SqlParameter("@Roll_No", cls.Roll_No);
                parameters[10] = new SqlParameter("@Gender", cls.Gender);
                parameters[11] = new SqlParameter("@Commerce_Student", cls.Commerce_Student);
                parameters[12] = new SqlParameter("@Page_Name", cls.Page_Name);

                // Every result set the procedure produces becomes a table of the returned DataSet,
                // in the order the procedure emits them.
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Examination_Registration_Form", parameters);

                return ds;
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers see database errors exactly as they were raised.
                throw;
            }
            finally
            {
                // finally runs after the return value has been taken, so the DataSet the caller
                // receives is the same object on which Dispose has been called here.
                if (ds != null)
                    ds.Dispose();
            }
        }

        public DataSet insert_Transaction_Emitra(string QueryType , string TransactionID  , string Amount  , string REQUESTID  , string TRANSACTIONSTATUSCODE  , string RECEIPTNO  , string REMAININGWALLET  , string TRANSAMT  , string EMITRATIMESTAMP  ,
  string TRANSACTIONSTATUS  , string MSG  , string SSOTOKEN  , string CHECKSUM  , string Created_IP_Details, string Json_String , string Json_Response ,string json_send)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] parameters;
                // Seventeen slots, one per argument; slot i holds the argument at position i of
                // the signature.
                parameters = new SqlParameter[17];

                parameters[0] = new SqlParameter("@QueryType", QueryType);
                parameters[1] = new SqlParameter("@TransactionID", TransactionID);
                parameters[2] = new SqlParameter("@Amount", Amount);
                parameters[3] = new SqlParameter("@REQUESTID", REQUESTID);
                parameters[4] = new SqlParameter("@TRANSACTIONSTATUSCODE", TRANSACTIONSTATUSCODE);
                parameters[5] = new SqlParameter("@RECEIPTNO", RECEIPTNO);
                parameters[6] = new SqlParameter("@REMAININGWALLET", REMAININGWALLET);
                parameters[7] = new SqlParameter("@TRANSAMT", TRANSAMT);
                parameters[8] = new SqlParameter("@EMITRATIMESTAMP", EMITRATIMESTAMP);
                parameters[9] = new SqlParameter("@TRANSACTIONSTATUS", TRANSACTIONSTATUS);
                parameters[10] = new SqlParameter("@MSG", MSG);
                parameters[11] = new SqlParameter("@SSOTOKEN", SSOTOKEN);
                parameters[12] = new SqlParameter("@CHECKSUM", CHECKSUM);
                parameters[13] = new SqlParameter("@Created_IP_Details", Created_IP_Details);
                parameters[14] = new SqlParameter("@Json_String", Json_String);
                parameters[15] = new SqlParameter("@Json_Response", Json_Response);
                parameters[16] = new SqlParameter("@json_send", json_send);
                

                // Same procedure as insert_Transaction_paymentgate; the two differ only in which
                // named parameters they supply.
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Transaction", parameters);

                return ds;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
            }
        }

        /// <summary>
        /// Sends cls.Action with the three TT_ values to the same procedure as
        /// Get_Master_Tbl_Details but with a different parameter set, so none of the lookup fields
        /// reach the procedure on this path.
        /// </summary>
        public DataSet Get_Set_Student_Details(Cls_Variable_Registration cls)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] parameters;
                parameters = new SqlParameter[4];

                parameters[0] = new SqlParameter("@Action", cls.Action);
                parameters[1] = new SqlParameter("@TT_Student_Details", cls.TT_Student_Details);
                parameters[2] = new SqlParameter("@TT_PreQualification_Details", cls.TT_PreQualification_Details);
                parameters[3] = new SqlParameter("@TT_Subject_Paper_Details", cls.TT_Subject_Paper_Details);

                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Examination_Registration_Form", parameters);

                return ds;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
            }
        }


        /// <summary>
        /// Takes no input; the action string is fixed, so every call makes the same
        /// get_student_data request to Proc_Student_Data.
        /// </summary>
        public DataSet Get_Student_Data()
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] parameters;
                parameters = new SqlParameter[1];

                parameters[0] = new SqlParameter("@Action", "get_student_data");

                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", parameters);

                return ds;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
            }
        }


        public DataSet Get_Student_Data_ID(string regno)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] parameters;
                parameters = new SqlParameter[2];

                parameters[0] = new SqlParameter("@Action", "ViewDetailsByID");
                // regno goes through unchanged as a string; a null regno yields a parameter whose
                // Value is null rather than DBNull.Value.
                parameters[1] = new SqlParameter("@PK_Registration_ID", regno);


                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", parameters);

                return ds;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
            }
        }

        public DataSet Get_Student_Data_APPID(string regno)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] parameters;
                parameters = new SqlParameter[2];

                parameters[0] = new SqlParameter("@Action", "ViewDetailsByAPPID");
                parameters[1] = new SqlParameter("@Form_No", regno);


                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", parameters);

                return ds;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
            }
        }



        public DataSet insert_Transaction_paymentgate(string QueryType, string ENCData, string RESPONSEJSON, string CHECKSUMVALID, string MERCHANTCODE, string REQTIMESTAMP, string PRN
            , string AMOUNT, string PAIDAMOUNT, string SERVICEID, string TRANSACTIONID, string RECEIPTNO, string EMITRATIMESTAMP, string STATUS, string PAYMENTMODE, string PAYMENTMODEBID, string PAYMENTMODETIMESTAMP
            , string RESPONSECODE, string RESPONSEMESSAGE, string UDF1, string UDF2, string CHECKSUM)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] parameters;
                parameters = new SqlParameter[22];

                parameters[0] = new SqlParameter("@QueryType", QueryType);
                parameters[1] = new SqlParameter("@ENCData", ENCData);
                parameters[2] = new SqlParameter("@RESPONSEJSON", RESPONSEJSON);
                parameters[3] = new SqlParameter("@CHECKSUMVALID", CHECKSUMVALID);
                parameters[4] = new SqlParameter("@MERCHANTCODE", MERCHANTCODE);
                parameters[5] = new SqlParameter("@REQTIMESTAMP", REQTIMESTAMP);
                parameters[6] = new SqlParameter("@PRN", PRN);
                parameters[7] = new SqlParameter("@AMOUNT", AMOUNT);
                parameters[8] = new SqlParameter("@PAIDAMOUNT", PAIDAMOUNT);
                parameters[9] = new SqlParameter("@SERVICEID", SERVICEID);
                parameters[10] = new SqlParameter("@TRANSACTIONID", TRANSACTIONID);
                parameters[11] = new SqlParameter("@RECEIPTNO", RECEIPTNO);
                parameters[12] = new SqlParameter("@EMITRATIMESTAMP", EMITRATIMESTAMP);
                parameters[13] = new SqlParameter("@STATUS", STATUS);
                parameters[14] = new SqlParameter("@PAYMENTMODE", PAYMENTMODE);
                parameters[15] = new SqlParameter("@PAYMENTMODEBID", PAYMENTMODEBID);
                parameters[16] = new SqlParameter("@PAYMENTMODETIMESTAMP", PAYMENTMODETIMESTAMP);
                parameters[17] = new SqlParameter("@RESPONSECODE", RESPONSECODE);
                parameters[18] = new SqlParameter("@RESPONSEMESSAGE", RESPONSEMESSAGE);
                parameters[19] = new SqlParameter("@UDF1", UDF1);
                parameters[20] = new SqlParameter("@UDF2", UDF2);
                parameters[21] = new SqlParameter("@CHECKSUM", CHECKSUM);
                

                // Result handling, rethrow and disposal follow the same pattern as the other
                // methods of this class.
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Transaction", parameters);

                return ds;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (ds != null)
                    ds.Dispose();
            }
        }

    }
}
