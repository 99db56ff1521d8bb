/*
 * Runs the stored procedure Sp_Brararel through SqlHelper.ExecuteDataset and returns the DataSet
 * it produces. The public methods differ only in which parameters they build. The constructor
 * copies the connection string from clscnSetting once, and every call on the instance uses that
 * copy. No method catches errors, so a failed call reaches the caller as an exception.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace DL_LANBELIO_UNIVERSITY
{
    public class Cls_Brararel
    {
        /// <summary>
        /// Public and writable, so a caller can point one instance at a different database after
        /// construction. It is read on every call.
        /// </summary>
        public string ConnStr;
        public Cls_Brararel()
        {
            clscnSetting objconn = new clscnSetting();
            ConnStr = objconn.ConnectionStr;

        }

        public DataSet LLB2Sem_AttendSheet_Brararel(string Action)
        {
            DataSet dsTable = new DataSet();

            try
            {
                SqlParameter[] Param = new SqlParameter[1];

                Param[0] = new SqlParameter("@Action", Action);

                dsTable = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Sp_Brararel", Param);


                return dsTable;
            }

            finally
            {
                // Runs after the return value is taken, and also when ExecuteDataset throws. In
                // that case it disposes the empty DataSet created at the start.
                if (dsTable != null) dsTable.Dispose();
            }

        }

        public DataSet LLB2Sem_SEATINGPLAN_Brararel(string Action)
        {
            DataSet dsTable = new DataSet();

            try
            {
                SqlParameter[] Param = new SqlParameter[1];

                Param[0] = new SqlParameter("@Action", Action);

                dsTable = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Sp_Brararel", Param);


                return dsTable;
            }

            finally
            {
                if (dsTable != null) dsTable.Dispose();
            }
        }

        public DataSet LLB2Sem_RollList_Brararel(string Action)
        {
            DataSet dsTable = new DataSet();

            try
            {
                SqlParameter[] Param = new SqlParameter[1];

                Param[0] = new SqlParameter("@Action", Action);

                dsTable = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Sp_Brararel", Param);


                return dsTable;
            }

            finally
            {
                if (dsTable != null) dsTable.Dispose();
            }

        }

        public DataSet LLB2Sem_Admitcard_Brararel(string Form_no)
        {
            DataSet dsTable = new DataSet();

            try
            {
                SqlParameter[] Param = new SqlParameter[2];

                // Unlike the caller-driven methods, this one fixes the action name, so callers
                // pass only the form number.
                Param[0] = new SqlParameter("@Action", "LLB2Sem_Admitcard_Brararel");
                Param[1] = new SqlParameter("@Form_no", Form_no);



                dsTable = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Sp_Brararel", Param);


                return dsTable;
            }

            finally
            {
                if (dsTable != null) dsTable.Dispose();
            }
        }

        public DataSet BALLB_Admitcard_Brararel(string Action,string Form_no)
        {
            DataSet dsTable = new DataSet();

            try
            {
                SqlParameter[] Param = new SqlParameter[2];

                Param[0] = new SqlParameter("@Action", Action);
                Param[1] = new SqlParameter("@Form_no", Form_no);



                dsTable = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "Sp_Brararel", Param);


                return dsTable;
            }

            finally
            {
                if (dsTable != null) dsTable.Dispose();
            }
        }

       
    }
}
