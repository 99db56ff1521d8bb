/*
 * Wraps student record and examination registration lookups and updates as calls to two stored
 * procedures, returning each result as a DataSet. Every method builds an @Action code plus its own
 * parameters and hands them to SqlHelper.ExecuteDataset with CommandType.StoredProcedure, and the
 * @Action string selects the branch the procedure runs. Most methods come in pairs that differ
 * only by connection string: unsuffixed names use ConnStr, and names ending in 21 use ConnStr21,
 * both read once in the constructor from clscnSetting. No state is kept between calls beyond those
 * two strings, so one instance can serve calls in any order.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using DL_LANBELIO_UNIVERSITY;
namespace DL_LANBELIO_UNIVERSITY
{
    /// <summary>
    /// Callers pick the database by choosing the suffixed or unsuffixed method, because the class
    /// holds no switch between the two connections.
    /// </summary>
    public class DL_Examination_Registration_Edit_Details
    {
        /// <summary>
        /// Connection string for the unsuffixed methods, set once in the constructor and never
        /// reassigned.
        /// </summary>
        private string ConnStr;

        private string ConnStr21;
        public DL_Examination_Registration_Edit_Details()
        {
            // Both strings come from one clscnSetting instance, so any exception raised there
            // surfaces from the constructor before a query method can run.
            clscnSetting obj = new clscnSetting();

            ConnStr = obj.ConnectionStr;
            ConnStr21 = obj.ConnectionStr21;
        }
        /// <summary>
        /// Looks up a student record by form reference number through the Searchrefno branch of
        /// Proc_Student_Data on ConnStr. The tables and columns that come back are set by the
        /// procedure. Search_Ref_No21 makes the same call on ConnStr21.
        /// </summary>
        public DataSet Search_Ref_No(string frmno)
        {
            // Starts as an empty DataSet so ds is non-null before the call, and is then replaced
            // by whatever ExecuteDataset returns.
            DataSet ds = new DataSet();
            // There is no catch, so an exception from SqlHelper reaches the caller, and the
            // finally block still runs.
            try
            {
                // The array length must equal the number of slots filled. Adding a parameter
                // without growing the array throws IndexOutOfRangeException, and an unfilled slot
                // would pass a null element to the helper.
                SqlParameter[] _arrPara = new SqlParameter[2];
                _arrPara[0] = new SqlParameter("@Action", "Searchrefno");
                _arrPara[1] = new SqlParameter("@Form_Reference_No", frmno);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", _arrPara);
                // The return value is fixed here, before the finally block runs, so the caller
                // gets the same instance that Dispose is called on.
                return ds;
            }
            finally
            {
                // The null check matters only if the helper returns null, since ds starts
                // non-null.
                if (ds != null) ds.Dispose();
            }
        }
        /// <summary>
        /// Fetches states through the get_state branch. Unlike the other non-21 methods, it calls
        /// Proc_Examination_Registration rather than Proc_Student_Data, so changes to this action
        /// belong in that procedure.
        /// </summary>
        public DataSet BindState()
        {
            DataSet ds = new DataSet();
            try
            {
                // Only @Action is sent, so the get_state branch receives no filter.
                SqlParameter[] _arrPara = new SqlParameter[1];
                _arrPara[0] = new SqlParameter("@Action", "get_state");
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Examination_Registration", _arrPara);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        public DataSet BindDistrict(String C_NAME)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] _arrPara = new SqlParameter[2];
                _arrPara[0] = new SqlParameter("@Action", "get_state_district");
                _arrPara[1] = new SqlParameter("@state", C_NAME);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", _arrPara);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        /// <summary>
        /// Sends 25 field values plus the UpdateDetails action to Proc_Student_Data. Every value is
        /// a string, so dob, pincode and similar fields are converted, if at all, inside the
        /// procedure. Udpate_Details21 sends the identical list on ConnStr21, so a field change
        /// must be made in both.
        /// </summary>
        public DataSet Udpate_Details(string formno, string studentnameeng, string studentnamehin, string fathernameeng, string fathernamehin,
            string mothernameeng, string mothernamehin, string dob, string gender, string category, string subcategory, string mob, string email, string religion,
            string medium, string state, string district, string pincode, string signature, string houseno, string postoffice, string street, string photo, string createdby, string enroll)
        {
            DataSet ds = new DataSet();
            try
            {
                // There are 26 slots, @Action plus one per argument. With a stored-procedure
                // command, SqlClient matches parameters by name, so slot order only has to stay
                // consistent with the array length.
                SqlParameter[] _arrPara = new SqlParameter[26];
                _arrPara[0] = new SqlParameter("@Action", "UpdateDetails");
                _arrPara[1] = new SqlParameter("@Form_No", formno);
                _arrPara[2] = new SqlParameter("@Student_Name_English", studentnameeng);
                _arrPara[3] = new SqlParameter("@Student_Name_Hindi", studentnamehin);
                _arrPara[4] = new SqlParameter("@Father_Name_English", fathernameeng);
                _arrPara[5] = new SqlParameter("@Father_Name_Hindi", fathernamehin);
                _arrPara[6] = new SqlParameter("@Mother_Name_English", mothernameeng);
                _arrPara[7] = new SqlParameter("@Mother_Name_Hindi", mothernamehin);
                // SqlParameter(string, object) infers the SQL type from the runtime value, so each
                // string goes as NVarChar. A null argument leaves Value null rather than
                // DBNull.Value.
                _arrPara[8] = new SqlParameter("@dob", dob);
                _arrPara[9] = new SqlParameter("@gender", gender);
                _arrPara[10] = new SqlParameter("@category", category);
                _arrPara[11] = new SqlParameter("@sub_category", subcategory);
                _arrPara[12] = new SqlParameter("@Mobile_No", mob);
                _arrPara[13] = new SqlParameter("@email", email);
                _arrPara[14] = new SqlParameter("@religion", religion);
                _arrPara[15] = new SqlParameter("@medium", medium);
                _arrPara[16] = new SqlParameter("@state", state);
                _arrPara[17] = new SqlParameter("@district", district);
                _arrPara[18] = new SqlParameter("@pincode", pincode);
                // Signature and photo are sent as text like every other field, not as binary.
                _arrPara[19] = new SqlParameter("@signature", signature);
                _arrPara[20] = new SqlParameter("@houseno", houseno);
                _arrPara[21] = new SqlParameter("@postoffice", postoffice);
                _arrPara[22] = new SqlParameter("@street", street);
                _arrPara[23] = new SqlParameter("@photo", photo);
                _arrPara[24] = new SqlParameter("@createdby", createdby);
                // @enroll sits in the last slot, index 25, which is why the array length is 26.
                _arrPara[25] = new SqlParameter("@enroll", enroll);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", _arrPara);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        /// <summary>
        /// Passes username and password unchanged to the Validate_Login branch. The method does not
        /// interpret the result, so callers decide the outcome from the returned rows. It has no 21
        /// counterpart and always uses ConnStr.
        /// </summary>
        public DataSet Validate_Login(string username, string password)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] _arrPara = new SqlParameter[3];
                _arrPara[0] = new SqlParameter("@Action", "Validate_Login");
                _arrPara[1] = new SqlParameter("@Username", username);
                _arrPara[2] = new SqlParameter("@Password", password);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", _arrPara);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        /// <summary>
        /// Makes the same Searchrefno call as Search_Ref_No, run against ConnStr21.
        /// </summary>
        public DataSet Search_Ref_No21(string frmno)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] _arrPara = new SqlParameter[2];
                _arrPara[0] = new SqlParameter("@Action", "Searchrefno");
                _arrPara[1] = new SqlParameter("@Form_Reference_No", frmno);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", _arrPara);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        /// <summary>
        /// Makes the same get_state call on Proc_Examination_Registration as BindState, against
        /// ConnStr21.
        /// </summary>
        public DataSet BindState21()
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] _arrPara = new SqlParameter[1];
                _arrPara[0] = new SqlParameter("@Action", "get_state");
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Examination_Registration", _arrPara);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        public DataSet BindDistrict21(String C_NAME)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] _arrPara = new SqlParameter[2];
                _arrPara[0] = new SqlParameter("@Action", "get_state_district");
                _arrPara[1] = new SqlParameter("@state", C_NAME);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", _arrPara);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        public DataSet Search_Qual_Data21(string frmno)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] _arrPara = new SqlParameter[2];
                _arrPara[0] = new SqlParameter("@Action", "Select_Previous_Qual");
                _arrPara[1] = new SqlParameter("@Form_Reference_No", frmno);
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", _arrPara);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        /// <summary>
        /// Updates one prior-qualification record identified by pk_preq_id through the
        /// Update_Qual_Data branch. Marks, maximum and percentage all arrive as strings and are
        /// passed untouched. Nothing here checks that Percenatge equals ObtMarks / MaxMarks * 100
        /// (for example, 450 of 600 gives 75), so callers compute and send it.
        /// </summary>
        public DataSet Update_Qual_Data21(string pk_preq_id, string Exam_Name, string Board_Name, string PassingYear, string ObtMarks, string MaxMarks, string Percenatge, string rollno, string Result_Status, string createdby)
        {
            DataSet ds = new DataSet();
            try
            {
                // There are 11 slots, @Action plus ten arguments. Parameter names, including the
                // spelling @Percenatge, must match the procedure's declarations exactly.
                SqlParameter[] _arrPara = new SqlParameter[11];
                _arrPara[0] = new SqlParameter("@Action", "Update_Qual_Data");
                _arrPara[1] = new SqlParameter("@PK_PreQualificationID", pk_preq_id);
                _arrPara[2] = new SqlParameter("@Exam_Name", Exam_Name);
                _arrPara[3] = new SqlParameter("@Board_Name", Board_Name);
                _arrPara[4] = new SqlParameter("@PassingYear", PassingYear);
                _arrPara[5] = new SqlParameter("@ObtMarks", ObtMarks);
                _arrPara[6] = new SqlParameter("@MaxMarks", MaxMarks);
                _arrPara[7] = new SqlParameter("@Percenatge", Percenatge);
                _arrPara[8] = new SqlParameter("@rollno", rollno);
                _arrPara[9] = new SqlParameter("@Result_Status", Result_Status);
                _arrPara[10] = new SqlParameter("@createdby", createdby);
                // Runs on ConnStr21 even though the action name has no suffix, since only the
                // method name's suffix decides the database.
                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", _arrPara);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        /// <summary>
        /// ConnStr21 twin of Udpate_Details with the identical 26 parameters, so keep the two lists
        /// in step.
        /// </summary>
        public DataSet Udpate_Details21(string formno, string studentnameeng, string studentnamehin, string fathernameeng, string fathernamehin,
            string mothernameeng, string mothernamehin, string dob, string gender, string category, string subcategory, string mob, string email, string religion,
            string medium, string state, string district, string pincode, string signature, string houseno, string postoffice, string street, string photo, string createdby, string enroll)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] _arrPara = new SqlParameter[26];
                _arrPara[0] = new SqlParameter("@Action", "UpdateDetails");
                _arrPara[1] = new SqlParameter("@Form_No", formno);
                _arrPara[2] = new SqlParameter("@Student_Name_English", studentnameeng);
                _arrPara[3] = new SqlParameter("@Student_Name_Hindi", studentnamehin);
                _arrPara[4] = new SqlParameter("@Father_Name_English", fathernameeng);
                _arrPara[5] = new SqlParameter("@Father_Name_Hindi", fathernamehin);
                _arrPara[6] = new SqlParameter("@Mother_Name_English", mothernameeng);
                _arrPara[7] = new SqlParameter("@Mother_Name_Hindi", mothernamehin);
                _arrPara[8] = new SqlParameter("@dob", dob);
                _arrPara[9] = new SqlParameter("@gender", gender);
                _arrPara[10] = new SqlParameter("@category", category);
                _arrPara[11] = new SqlParameter("@sub_category", subcategory);
                _arrPara[12] = new SqlParameter("@Mobile_No", mob);
                _arrPara[13] = new SqlParameter("@email", email);
                _arrPara[14] = new SqlParameter("@religion", religion);
                _arrPara[15] = new SqlParameter("@medium", medium);
                _arrPara[16] = new SqlParameter("@state", state);
                _arrPara[17] = new SqlParameter("@district", district);
                _arrPara[18] = new SqlParameter("@pincode", pincode);
                _arrPara[19] = new SqlParameter("@signature", signature);
                _arrPara[20] = new SqlParameter("@houseno", houseno);
                _arrPara[21] = new SqlParameter("@postoffice", postoffice);
                _arrPara[22] = new SqlParameter("@street", street);
                _arrPara[23] = new SqlParameter("@photo", photo);
                _arrPara[24] = new SqlParameter("@createdby", createdby);
                _arrPara[25] = new SqlParameter("@enroll", enroll);

                ds = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "Proc_Student_Data", _arrPara);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }

        /// <summary>
        /// ConnStr twin of Update_Qual_Data21, with the same 11 parameters and action and the same
        /// caller-computed percentage.
        /// </summary>
        public DataSet Update_Qual_Data(string pk_preq_id, string Exam_Name, string Board_Name, string PassingYear, string ObtMarks, string MaxMarks, string Percenatge, string rollno, string Result_Status, string createdby)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] _arrPara = new SqlParameter[11];
                _arrPara[0] = new SqlParameter("@Action", "Update_Qual_Data");
                _arrPara[1] = new SqlParameter("@PK_PreQualificationID", pk_preq_id);
                _arrPara[2] = new SqlParameter("@Exam_Name", Exam_Name);
                _arrPara[3] = new SqlParameter("@Board_Name", Board_Name);
                _arrPara[4] = new SqlParameter("@PassingYear", PassingYear);
                _arrPara[5] = new SqlParameter("@ObtMarks", ObtMarks);
                _arrPara[6] = new SqlParameter("@MaxMarks", MaxMarks);
                _arrPara[7] = new SqlParameter("@Percenatge", Percenatge);
                _arrPara[8] = new SqlParameter("@rollno", rollno);
                _arrPara[9] = new SqlParameter("@Result_Status", Result_Status);
                _arrPara[10] = new SqlParameter("@createdby", createdby);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", _arrPara);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
        /// <summary>
        /// ConnStr twin of Search_Qual_Data21, returning previous-qualification rows for a form
        /// reference number through Select_Previous_Qual.
        /// </summary>
        public DataSet Search_Qual_Data(string frmno)
        {
            DataSet ds = new DataSet();
            try
            {
                SqlParameter[] _arrPara = new SqlParameter[2];
                _arrPara[0] = new SqlParameter("@Action", "Select_Previous_Qual");
                _arrPara[1] = new SqlParameter("@Form_Reference_No", frmno);
                ds = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", _arrPara);
                return ds;
            }
            finally
            {
                if (ds != null) ds.Dispose();
            }
        }
    }
}
