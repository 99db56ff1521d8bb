/*
 * Bundles the string values that DL_Center_Absent_UFM.Center_Abs_UFM sends to DEL_ABS_UFM, with
 * one property per parameter.
 */
using System;

namespace DL_LANBELIO_UNIVERSITY
{
    public class Cls_Variable_Absent_UFM
    {
        public string Action { get; set; }
        public string College_Code { get; set; }
        public string Exam { get; set; }
        public string Paper_Name { get; set; }
        public string McsCode { get; set; }
        public string SubPaper { get; set; }
        public string Roll_No { get; set; }
        public string Total_Stdnt { get; set; }
        public string Registration_ID { get; set; }
        public string Date { get; set; }
        public string Shift { get; set; }
        public string Status { get; set; }
        public string Created_IP { get; set; }
        public Cls_Variable_Absent_UFM()
        {
        }
    }
}
