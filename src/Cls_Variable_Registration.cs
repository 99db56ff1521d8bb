/*
 * Serves as the argument object for the DL_College_Student_Verification methods, which copy some
 * of these properties into stored-procedure parameters. No constructor or logic is declared, so
 * every property starts as null until the caller sets it.
 */
using System;
using System.Web;
using System.Data;

namespace DL_LANBELIO_UNIVERSITY
{
    public class Cls_Variable_Registration
    {
        public string Page_Name { get; set; }
        public string Exam_Type { get; set; }
        public string Action  { get; set; }
        public string Stype  { get; set; }
        public string Course_Type  { get; set; }
        public string Course_Code  { get; set; }
        public string Course_ID  { get; set; }
        public string District_ID  { get; set; }
        public string College_Code  { get; set; }
        public string Student_Type  { get; set; }
        public string Subject_Code  { get; set; }
        public string State_Name  { get; set; }
        public string Roll_No  { get; set; }
        public string Gender { get; set; }
        public string Commerce_Student { get; set; }
        public string Ordnance_Type { get; set; }
        public string Form_No  { get; set; }
        public string Password  { get; set; }
        public string New_Password  { get; set; }
        public DataTable TT_Student_Details { get; set; }
        public DataTable TT_PreQualification_Details { get; set; }
        public DataTable TT_Subject_Paper_Details { get; set; }
        public string Comp_Mark_1 { get; set; }
        public string Comp_Mark_2 { get; set; }
        public string Comp_Mark_3 { get; set; }
        /// <summary>
        /// path and course are read only by InsertTRPath, which sends them to Proc_Student_Data.
        /// </summary>
        public string path { get; set; }
        public string course { get; set; }
        public string Last_RollNo { get; set; }
        public string Sub_Category_Per { get; set; }
        public string Student_Certificate { get; set; }
        public string marksheet1 { get; set; }
        public string marksheet2 { get; set; }
        public string marksheet3 { get; set; }
        public string marksheet4 { get; set; }
        
        
        
        
        
        
    }
}
