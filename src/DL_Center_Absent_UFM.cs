/*
 * Forwards the thirteen values of a Cls_Variable_Absent_UFM to the DEL_ABS_UFM procedure and
 * returns its DataSet. It uses the default connection string, copied from clscnSetting when the
 * object is built.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;

namespace DL_LANBELIO_UNIVERSITY
{
    public class DL_Center_Absent_UFM
    {
        string ConnStr;
        public DL_Center_Absent_UFM()
        {
            clscnSetting objconn = new clscnSetting();
            ConnStr = objconn.ConnectionStr;
        }
        public DataSet Center_Abs_UFM(Cls_Variable_Absent_UFM cls)
        {
            DataSet dsTable = new DataSet();

            try
            {
                // The array length and the thirteen assignments below must change together when a
                // parameter is added or removed.
                SqlParameter[] Param = new SqlParameter[13];

                // A property left null produces a SqlParameter whose Value is null. ADO.NET does
                // not send such a parameter, so the procedure uses its declared default or rejects
                // the call if it has none.
                Param[0] = new SqlParameter("@Action", cls.Action);
                Param[1] = new SqlParameter("@College_Code", cls.College_Code);
                Param[2] = new SqlParameter("@mcs_code", cls.McsCode);
                Param[3] = new SqlParameter("@subpaper", cls.SubPaper);
                Param[4] = new SqlParameter("@roll_list", cls.Roll_No);
                Param[5] = new SqlParameter("@Tot_Student", cls.Total_Stdnt);
                Param[6] = new SqlParameter("@pk_id", cls.Registration_ID);
                Param[7] = new SqlParameter("@Exam_Date", cls.Date);
                Param[8] = new SqlParameter("@Shift", cls.Shift);
                Param[9] = new SqlParameter("@Status", cls.Status);
                Param[10] = new SqlParameter("@exam", cls.Exam);
                Param[11] = new SqlParameter("@paper_name", cls.Paper_Name);
                Param[12] = new SqlParameter("@Created_IP_Details", cls.Created_IP);

                dsTable = SqlHelper.ExecuteDataset(ConnStr, CommandType.StoredProcedure, "DEL_ABS_UFM", Param);

                return dsTable;
            }

            finally
            {
                if (dsTable != null) dsTable.Dispose();
            }

        }
    }
}
