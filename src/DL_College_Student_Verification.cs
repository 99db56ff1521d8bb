/*
 * Wraps stored-procedure calls for college login, student verification and report data. Each
 * method fills a SqlParameter array, runs it through SqlHelper.ExecuteDataset and returns the
 * DataSet. Most methods call College_Student_Verification on the default connection. InsertTRPath
 * and four report methods target their own procedures, and Get_ProStudent_Detail and
 * StuListForProPg use the second connection string. Because @Action selects the operation, methods
 * with identical parameter lists differ only in the Action text callers send.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;


namespace DL_LANBELIO_UNIVERSITY
{
    public class DL_College_Student_Verification
    {
        /// <summary>
        /// The default connection, used by every method except Get_ProStudent_Detail and
        /// StuListForProPg.
        /// </summary>
        string ConnStr;
        string ConnStr21;
        public DL_College_Student_Verification()
        {
            // clscnSetting holds its values in static fields, so this copies whatever both strings
            // hold at this moment. Later changes made through clscnSetting do not reach this
            // instance.
            clscnSetting objconn = new clscnSetting();
              ConnStr = objconn.ConnectionStr;
              ConnStr21 = objconn.ConnectionStr21;
        }

        public DataSet Validate_Login_College(string College_Code, string User_Name, string Password)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                // Four slots: the fixed action plus three credentials. The array length must equal
                // the number of assignments.
                SqlParameter[] Param = new SqlParameter[4];

                Param[0] = new SqlParameter("@Action", "college_login");
                Param[1] = new SqlParameter("@College_Code", College_Code);
                Param[2] = new SqlParameter("@User_Name", User_Name);
                Param[3] = new SqlParameter("@Password", Password);

                Data_Set = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "College_Student_Verification", Param);

                return Data_Set;
            }
            finally
            {
                // Runs whether the call succeeds or throws. With no catch block, an exception from
                // ExecuteDataset reaches the caller rather than an empty result.
                if (Data_Set != null) Data_Set.Dispose();
            }

        }

        /// <summary>
        /// Sends seven Cls_Variable_Registration properties. Get_Set_Verified_Details builds the
        /// same seven parameters on the same connection, so the two differ only in the Action text
        /// callers pass.
        /// </summary>
        public DataSet Get_Set_Verification_Details(Cls_Variable_Registration cls)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                // A null Form_No, Password or New_Password leaves that parameter's Value null.
                // ADO.NET omits such a parameter, so the procedure then relies on its declared
                // default.
                SqlParameter[] Param = new SqlParameter[7];

                Param[0] = new SqlParameter("@Action", cls.Action);
                Param[1] = new SqlParameter("@College_Code", cls.College_Code);
                Param[2] = new SqlParameter("@Course_ID", cls.Course_ID);
                Param[3] = new SqlParameter("@Student_Type", cls.Student_Type);
                Param[4] = new SqlParameter("@Form_No", cls.Form_No);
                Param[5] = new SqlParameter("@Password", cls.Password);
                Param[6] = new SqlParameter("@New_Password", cls.New_Password);

                Data_Set = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "College_Student_Verification", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        }
        public DataSet getcollege_name(Cls_Variable_Registration cls)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                SqlParameter[] Param = new SqlParameter[2];

                Param[0] = new SqlParameter("@Action", cls.Action);
                Param[1] = new SqlParameter("@College_Code", cls.College_Code);

                Data_Set = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "College_Student_Verification", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        }

        public DataSet UG_RollList_Brararel1(Cls_Variable_Registration cls)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                SqlParameter[] Param = new SqlParameter[2];

                Param[0] = new SqlParameter("@Action", cls.Action);
                Param[1] = new SqlParameter("@Vcode", cls.College_Code);

                Data_Set = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "College_Student_Verification", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        }
       

        public DataSet InsertTRPath(Cls_Variable_Registration cls)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                SqlParameter[] Param = new SqlParameter[3];

                Param[0] = new SqlParameter("@Action", cls.Action);
                Param[1] = new SqlParameter("@path", cls.path);
                Param[2] = new SqlParameter("@course", cls.course);
                


                Data_Set = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Proc_Student_Data", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        }


        /// <summary>
        /// Takes Action and vcode as plain strings instead of a Cls_Variable_Registration.
        /// Get_NR_Report_SUPP and Get_QP_Report_SEMESTER_LLB2DUE build the same call to
        /// College_Student_Verification, so the Action value alone distinguishes them.
        /// </summary>
        public DataSet Get_QP_Report_SEMESTER(string Action, string vcode)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                SqlParameter[] Param = new SqlParameter[2];

                Param[0] = new SqlParameter("@Action", Action);
                Param[1] = new SqlParameter("@vcode", vcode);
                
                Data_Set = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "College_Student_Verification", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        }

        public DataSet LLB2Sem_SEATINGPLAN_Brararel(string Action,string vcode)
        {
            DataSet dsTable = new DataSet();

            try
            {
                SqlParameter[] Param = new SqlParameter[2];

                Param[0] = new SqlParameter("@Action", Action);
                Param[1] = new SqlParameter("@vcode", vcode);

                dsTable = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "College_Student_Verification", Param);


                return dsTable;
            }

            finally
            {
                if (dsTable != null) dsTable.Dispose();
            }
        }

        /// <summary>
        /// Same two-parameter call as the seating-plan method above; only the Action text differs.
        /// </summary>
        public DataSet SEM_AttendSheet_Brararel(string Action, string vcode)
        {
            DataSet dsTable = new DataSet();

            try
            {
                SqlParameter[] Param = new SqlParameter[2];

                Param[0] = new SqlParameter("@Action", Action);
                Param[1] = new SqlParameter("@vcode", vcode);

                dsTable = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "College_Student_Verification", Param);


                return dsTable;
            }

            finally
            {
                if (dsTable != null) dsTable.Dispose();
            }
        }

        public DataSet Get_Set_Verified_Details(Cls_Variable_Registration cls)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                SqlParameter[] Param = new SqlParameter[7];

                Param[0] = new SqlParameter("@Action", cls.Action);
                Param[1] = new SqlParameter("@College_Code", cls.College_Code);
                Param[2] = new SqlParameter("@Course_ID", cls.Course_ID);
                Param[3] = new SqlParameter("@Student_Type", cls.Student_Type);
                Param[4] = new SqlParameter("@Form_No", cls.Form_No);
                Param[5] = new SqlParameter("@Password", cls.Password);
                Param[6] = new SqlParameter("@New_Password", cls.New_Password);

                Data_Set = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "College_Student_Verification", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        }

        /// <summary>
        /// Same seven parameters as Get_Set_Verification_Details, but run on ConnStr21, so the
        /// procedure is called on whatever ConnectionString21 points to. StuListForProPg builds the
        /// identical call.
        /// </summary>
        public DataSet Get_ProStudent_Detail(Cls_Variable_Registration cls)
        {
            DataSet Data_Set = new DataSet();
            try
            {
               System.Data.SqlClient.SqlParameter[] Param = new System.Data.SqlClient.SqlParameter[7];

                Param[0] = new System.Data.SqlClient.SqlParameter("@Action", cls.Action);
                Param[1] = new System.Data.SqlClient.SqlParameter("@College_Code", cls.College_Code);
                Param[2] = new System.Data.SqlClient.SqlParameter("@Course_ID", cls.Course_ID);
                Param[3] = new System.Data.SqlClient.SqlParameter("@Student_Type", cls.Student_Type);
                Param[4] = new System.Data.SqlClient.SqlParameter("@Form_No", cls.Form_No);
                Param[5] = new System.Data.SqlClient.SqlParameter("@Password", cls.Password);
                Param[6] = new System.Data.SqlClient.SqlParameter("@New_Password", cls.New_Password);

           // Using ConnStr here would send this call to the default database instead.
           Data_Set = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "College_Student_Verification", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        }

        /// <summary>
        /// Reuses College_Student_Verification; the Action string selects the report.
        /// </summary>
        public DataSet Get_NR_Report_SUPP(string Action, string vcode)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                SqlParameter[] Param = new SqlParameter[2];

                Param[0] = new SqlParameter("@Action", Action);
                Param[1] = new SqlParameter("@vcode", vcode);
                
                Data_Set = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "College_Student_Verification", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        }
        public DataSet Get_NR_Report_LLB6(string Action, string vcode)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                SqlParameter[] Param = new SqlParameter[2];

                Param[0] = new SqlParameter("@Action", Action);
                Param[1] = new SqlParameter("@vcode", vcode);
                
                Data_Set = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "SP_NR_REPORT_LLB6", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        }
        /// <summary>
        /// The method name carries a QP prefix, but the call goes to SP_NR_REPORT_DLL.
        /// </summary>
        public DataSet Get_QP_Report_SEMESTER_DLL(string Action, string vcode)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                SqlParameter[] Param = new SqlParameter[2];

                Param[0] = new SqlParameter("@Action", Action);
                Param[1] = new SqlParameter("@vcode", vcode);

                Data_Set = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "SP_NR_REPORT_DLL", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        }

        /// <summary>
        /// Calls College_Student_Verification, not a dedicated report procedure, so it depends on
        /// that procedure handling the Action it is given.
        /// </summary>
        public DataSet Get_QP_Report_SEMESTER_LLB2DUE(string Action, string vcode)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                SqlParameter[] Param = new SqlParameter[2];

                Param[0] = new SqlParameter("@Action", Action);
                Param[1] = new SqlParameter("@vcode", vcode);

                Data_Set = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "College_Student_Verification", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        }
        public DataSet Get_QP_Report_SEMESTER_LLB(string Action, string vcode)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                SqlParameter[] Param = new SqlParameter[2];

                Param[0] = new SqlParameter("@Action", Action);
                Param[1] = new SqlParameter("@vcode", vcode);

                Data_Set = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "SP_NR_REPORT_LLB_SEM", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        }

        /// <summary>
        /// Sends the same two parameters as the other report methods, so a parameter renamed in
        /// SP_NR_REPORT_MED4 must be renamed only here.
        /// </summary>
        public DataSet Get_NR_Report_MED4(string Action, string vcode)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                SqlParameter[] Param = new SqlParameter[2];

                Param[0] = new SqlParameter("@Action", Action);
                Param[1] = new SqlParameter("@vcode", vcode);

                Data_Set = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "SP_NR_REPORT_MED4", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        } 

        /// <summary>
        /// Identical to Get_ProStudent_Detail, also on ConnStr21. The Action value callers pass is
        /// the only difference between them.
        /// </summary>
        public DataSet StuListForProPg(Cls_Variable_Registration cls)
        {
            DataSet Data_Set = new DataSet();
            try
            {
                System.Data.SqlClient.SqlParameter[] Param = new System.Data.SqlClient.SqlParameter[7];

                Param[0] = new System.Data.SqlClient.SqlParameter("@Action", cls.Action);
                Param[1] = new System.Data.SqlClient.SqlParameter("@College_Code", cls.College_Code);
                Param[2] = new System.Data.SqlClient.SqlParameter("@Course_ID", cls.Course_ID);
                Param[3] = new System.Data.SqlClient.SqlParameter("@Student_Type", cls.Student_Type);
                Param[4] = new System.Data.SqlClient.SqlParameter("@Form_No", cls.Form_No);
                Param[5] = new System.Data.SqlClient.SqlParameter("@Password", cls.Password);
                Param[6] = new System.Data.SqlClient.SqlParameter("@New_Password", cls.New_Password);

           Data_Set = SqlHelper.ExecuteDataset(ConnStr21, CommandType.StoredProcedure, "College_Student_Verification", Param);

                return Data_Set;
            }
            finally
            {
                if (Data_Set != null) Data_Set.Dispose();
            }

        }
    }
}
