// The library's example: one registration through the 2021 session's fresh form, as the site walks it.
// App.config holds the two connection strings, pointing at the SQL Server stand-in (stubs/SqlServer).
using System.Data;
using DL_LANBELIO_UNIVERSITY;

var fresh = new DL_Examination_Registration_Fresh();
var registration = new DL_Examination_Registration();

void Print(string title, DataSet ds, params string[] columns)
{
    Console.WriteLine($"== {title}");
    foreach (DataTable table in ds.Tables)
        foreach (DataRow row in table.Rows)
            Console.WriteLine("   " + string.Join(" | ", columns.Where(table.Columns.Contains).Select(c => row[c])));
}

DataTable Table(params string[] columns)
{
    var table = new DataTable();
    foreach (var column in columns) table.Columns.Add(column, typeof(string));
    return table;
}

// The drop-down lists of the form.
Print("States", fresh.Get_Master_Tbl_Details(new Cls_Variable_Registration { Action = "get_state" }), "state_name");
Print("Districts of Rajasthan", fresh.Get_Master_Tbl_Details(new Cls_Variable_Registration { Action = "get_district", State_Name = "Rajasthan" }), "district_id", "district_name");
Print("UG courses", fresh.Get_Master_Tbl_Details(new Cls_Variable_Registration { Action = "get_course", Course_Type = "UG" }), "course_id", "course_name");
Print("Colleges of Jaipur teaching B.A. Part I", fresh.Get_Master_Tbl_Details(new Cls_Variable_Registration { Action = "get_college", District_ID = "1", Course_ID = "1" }), "college_code", "college_name");
Print("Papers of B.A. Part I", fresh.Get_Master_Tbl_Details(new Cls_Variable_Registration { Action = "get_subject", Course_ID = "1" }), "subject_name", "paper_code", "paper_name");

// Save the form: the three table types in the column order that db/schema.sql gives.
var student = Table("Course_ID", "College_Code", "Student_Type", "Roll_No", "Student_Name_English", "Student_Name_Hindi",
    "Father_Name_English", "Father_Name_Hindi", "Mother_Name_English", "Mother_Name_Hindi", "DOB", "Gender", "Category",
    "Sub_Category", "Mobile_No", "Email", "Photo", "Signature");
student.Rows.Add("1", "C001", "Regular", "", "Kavita Joshi", "कविता जोशी", "Mahesh Joshi", "महेश जोशी", "Usha Joshi", "उषा जोशी",
    "2004-07-21", "F", "GEN", "", "9829055555", "kavita@mail.test", "photo.jpg", "sign.jpg");
var qualifications = Table("Exam_Name", "Board_Name", "Passing_Year", "Obt_Marks", "Max_Marks", "Percentage", "Roll_No", "Result_Status");
qualifications.Rows.Add("Senior Secondary", "RBSE", "2021", "421", "500", "84.2", "2105555", "Pass");
var papers = Table("Subject_Code", "Paper_Code");
papers.Rows.Add("HIS", "BA1-HIS-1");
papers.Rows.Add("ENV", "BA1-ENV");
var saved = fresh.Get_Set_Student_Details(new Cls_Variable_Registration
{
    Action = "insert_student", TT_Student_Details = student, TT_PreQualification_Details = qualifications, TT_Subject_Paper_Details = papers
});
Print("Saved", saved, "pk_registration_id", "form_no", "form_reference_no");
string formNo = saved.Tables[0].Rows[0]["form_no"].ToString();
string reference = saved.Tables[0].Rows[0]["form_reference_no"].ToString();

// Read it back by its form number: the form, its qualifications, its papers.
var form = fresh.Get_Student_Data_APPID(formNo);
Print("Form " + formNo, form, "student_name_english", "student_name_hindi", "course_name", "college_name", "exam_name", "percentage", "paper_code", "paper_name");

// Record the e-Mitra payment as the payment page does, then check the form's payment status.
Print("e-Mitra payment", fresh.insert_Transaction_Emitra("insert_Transaction_Emitra", "EM" + formNo, "650", reference, "200", "RCPT1",
    "0", "650", DateTime.Now.ToString("yyyyMMddHHmmss"), "SUCCESS", "Transaction successful", "token", "checksum", "127.0.0.1", "{}", "{}", "{}"),
    "pk_transaction_id", "form_ref", "status", "is_success");
Print("Payment status of " + reference, registration.searchbyform(reference), "form_reference_no", "student_name_english", "payment_status");
