/*
 * Checks the college-side data classes against the shared databases: most tests first save forms
 * through DL_Examination_Registration with Forms.Student, then look for them in the college login,
 * verification lists, reports, admit cards and absent lists. Saved rows stay in the databases
 * between tests and between runs, so assertions search for this test's form or roll number within
 * a list instead of comparing whole lists, and a count is compared with one read before saving.
 * Report methods get an action string equal to their own name; RegistrationTests shows that a
 * mismatched one raises SqlException.
 */
using System.Data;
using DL_LANBELIO_UNIVERSITY;
using Xunit;
using static Forms;

public class CollegeTests
{
    readonly DL_College_Student_Verification college = new DL_College_Student_Verification();
    readonly DL_Examination_Registration registration = new DL_Examination_Registration();

    /// <summary>
    /// Saves one form through DL_Examination_Registration and returns form_no from the first row of
    /// the save's first table; each paper is a full paper code, which Forms.Student splits into
    /// subject and paper.
    /// </summary>
    string Save(string courseId, string collegeCode, string type, string roll, params string[] papers) =>
        Rows(registration.Get_Set_Student_Details(Student(courseId, collegeCode, type, roll, papers)))[0]["form_no"].ToString();

    [Fact]
    public void CollegeLogsInOnlyWithItsOwnPassword()
    {
        Assert.Equal(new[] { "Government College Jaipur" }, Column(college.Validate_Login_College("C001", "c001admin", "pass@001"), "college_name"));
        Assert.Empty(Rows(college.Validate_Login_College("C001", "c001admin", "wrong")));
        // pass@002 is C002's password, as the next test shows, so a login is checked against the
        // given college's own password and not any college's.
        Assert.Empty(Rows(college.Validate_Login_College("C001", "c001admin", "pass@002")));
    }

    [Fact]
    public void PasswordChangesOnlyWhereTheOldOneMatches()
    {
        var cls = new Cls_Variable_Registration { Action = "change_password", College_Code = "C002", Password = "wrong", New_Password = "new@002" };
        // A wrong old password changes nothing and changed comes back as the text 0; with the
        // right one it is 1 and the new password logs in.
        Assert.Equal("0", Rows(college.Get_Set_Verification_Details(cls))[0]["changed"]);
        cls.Password = "pass@002";
        Assert.Equal("1", Rows(college.Get_Set_Verification_Details(cls))[0]["changed"]);
        Assert.Single(Rows(college.Validate_Login_College("C002", "c002admin", "new@002")));
        // Restores pass@002 so that the next run, on the same database, finds C002 with its first
        // password again.
        cls.Password = "new@002";
        cls.New_Password = "pass@002";
        college.Get_Set_Verification_Details(cls);
    }

    // A verified student leaves the unverified list and joins the verified one.
    [Fact]
    public void VerifiedStudentMovesToTheVerifiedList()
    {
        string form = Save("8", "C002", "Regular", "20001", "LLB2-CON");
        var list = new Cls_Variable_Registration { Action = "get_unverified", College_Code = "C002", Course_ID = "8", Student_Type = "" };
        Assert.Contains(form, Column(college.Get_Set_Verification_Details(list), "form_no"));
        // With course 9 the same college's list must not hold the course-8 form, which shows the
        // course filter applies.
        list.Course_ID = "9";
        Assert.DoesNotContain(form, Column(college.Get_Set_Verification_Details(list), "form_no"));

        college.Get_Set_Verification_Details(new Cls_Variable_Registration { Action = "verify", College_Code = "C002", Form_No = form });
        // After verify, the form must be absent from the unverified list even with the course
        // cleared.
        list.Course_ID = null;
        Assert.DoesNotContain(form, Column(college.Get_Set_Verification_Details(list), "form_no"));
        // The same request object, with its Action switched, asks for the verified list, which now
        // holds the form.
        list.Action = "get_verified";
        Assert.Contains(form, Column(college.Get_Set_Verified_Details(list), "form_no"));
        Assert.Equal(new[] { "Law College Ajmer" }, Column(college.getcollege_name(new Cls_Variable_Registration { Action = "getcollege_name", College_Code = "C002" }), "college_name"));

        // The 2021 session's lists, for PG students.
        string pg = Rows(new DL_Exam_Registration_PG_Senior().Get_Set_Student_Details(Student("7", "C001", "Regular", "20002", "MSCZOO1-1")))[0]["form_no"].ToString();
        // Both PG list methods take the same request for college C001 and course 7 and must list
        // the form saved through the PG senior class.
        var pgList = new Cls_Variable_Registration { Action = "get_unverified", College_Code = "C001", Course_ID = "7" };
        Assert.Contains(pg, Column(college.Get_ProStudent_Detail(pgList), "form_no"));
        Assert.Contains(pg, Column(college.StuListForProPg(pgList), "form_no"));
    }

    // Each report reads the forms saved for that college.
    [Fact]
    public void CollegeReportsListTheCollegesStudents()
    {
        // Forms of other tests and earlier runs may already count toward LLB2-CON at C002, so the
        // total is read first; Sum gives 0 when the paper has no row yet, and the report must then
        // show one more.
        var before = Rows(college.Get_QP_Report_SEMESTER("Get_QP_Report_SEMESTER", "C002")).Where(r => (string)r["paper_code"] == "LLB2-CON").Select(r => int.Parse((string)r["total"])).Sum();
        // Four forms of different student types, courses and colleges, each expected in its own
        // report below.
        Save("8", "C002", "Due", "30001", "LLB2-CON");
        Save("9", "C002", "Supplementary", "30002", "LLB6-EVI");
        Save("11", "C002", "Regular", "30003", "DLL-IND");
        Save("12", "C001", "Regular", "30004", "MED4-RES");

        var semester = Rows(college.Get_QP_Report_SEMESTER("Get_QP_Report_SEMESTER", "C002"));
        Assert.Equal((before + 1).ToString(), semester.Single(r => (string)r["paper_code"] == "LLB2-CON")["total"]);
        Assert.Contains("30001", Column(college.UG_RollList_Brararel1(new Cls_Variable_Registration { Action = "UG_RollList_Brararel1", College_Code = "C002" }), "roll_no"));
        Assert.Contains("LLB2-CON", Column(college.Get_QP_Report_SEMESTER_LLB2DUE("Get_QP_Report_SEMESTER_LLB2DUE", "C002"), "paper_code"));
        Assert.Contains("30001", Column(college.LLB2Sem_SEATINGPLAN_Brararel("LLB2Sem_SEATINGPLAN_Brararel", "C002"), "roll_no"));
        // The attendance sheet joins a student's papers into one text and carries the photo value
        // saved with the form, photo- plus the roll.
        var sheet = Rows(college.SEM_AttendSheet_Brararel("SEM_AttendSheet_Brararel", "C002")).Single(r => (string)r["roll_no"] == "30001");
        Assert.Equal("LLB2-CON", sheet["papers"]);
        Assert.Equal("photo-30001", sheet["photo"]);
        // Keeping roll numbers that start with 300 limits the check to this test's forms; of them
        // the supplementary report lists only 30002, the Supplementary one.
        Assert.Equal(new[] { "30002" }, Column(college.Get_NR_Report_SUPP("Get_NR_Report_SUPP", "C002"), "roll_no").Where(r => r.StartsWith("300")));
        Assert.Contains("30002", Column(college.Get_NR_Report_LLB6("Get_NR_Report_LLB6", "C002"), "roll_no"));
        Assert.Contains("DLL-IND", Column(college.Get_QP_Report_SEMESTER_DLL("Get_QP_Report_SEMESTER_DLL", "C002"), "paper_code"));
        Assert.Contains("LLB6-EVI", Column(college.Get_QP_Report_SEMESTER_LLB("Get_QP_Report_SEMESTER_LLB", "C002"), "paper_code"));
        Assert.Contains("30004", Column(college.Get_NR_Report_MED4("Get_NR_Report_MED4", "C001"), "roll_no"));
        // Form 30004 was saved at C001, so the MED4 report for C002 must not list it.
        Assert.DoesNotContain("30004", Column(college.Get_NR_Report_MED4("Get_NR_Report_MED4", "C002"), "roll_no"));

        var tr = Rows(college.InsertTRPath(new Cls_Variable_Registration { Action = "InsertTRPath", path = "/tr/llb2.pdf", course = "LLB2" }))[0];
        // InsertTRPath returns the stored row, whose path matches the one sent.
        Assert.Equal("/tr/llb2.pdf", tr["path"]);
    }

    // An admit card shows the papers that the form was saved with.
    [Fact]
    public void LlbAdmitCardsAndListsShowTheSavedForms()
    {
        var brararel = new Cls_Brararel();
        string llb = Save("8", "C002", "Regular", "40001", "LLB2-CON", "LLB2-CRI");
        string ballb = Save("10", "C002", "Regular", "40002", "BALLB-CON");

        // The LLB admit card joins the form's papers with a comma and a space; the BA LLB form of
        // course 10 gets no LLB card but does get its own.
        Assert.Equal("LLB2-CON, LLB2-CRI", Rows(brararel.LLB2Sem_Admitcard_Brararel(llb))[0]["papers"]);
        Assert.Empty(Rows(brararel.LLB2Sem_Admitcard_Brararel(ballb)));
        Assert.Equal("BALLB-CON", Rows(brararel.BALLB_Admitcard_Brararel("BALLB_Admitcard_Brararel", ballb))[0]["papers"]);
        foreach (var list in new[] { brararel.LLB2Sem_AttendSheet_Brararel("LLB2Sem_AttendSheet_Brararel"),
            brararel.LLB2Sem_SEATINGPLAN_Brararel("LLB2Sem_SEATINGPLAN_Brararel"), brararel.LLB2Sem_RollList_Brararel("LLB2Sem_RollList_Brararel") })
        {
            // Each of the three LLB lists includes the LLB form and leaves out the BA LLB one.
            Assert.Contains("40001", Column(list, "roll_no"));
            Assert.DoesNotContain("40002", Column(list, "roll_no"));
        }
    }

    [Fact]
    public void AbsentEntryCanBeListedAndDeleted()
    {
        var ufm = new DL_Center_Absent_UFM();
        // Roll_No holds several roll numbers in one comma-separated string, read back unchanged as
        // roll_list.
        var entry = new Cls_Variable_Absent_UFM { Action = "insert", College_Code = "C001", Exam = "BA1", Paper_Name = "Ancient India", McsCode = "BA1-HIS-1",
            Roll_No = "50001,50002", Total_Stdnt = "2", Date = "2021-03-15", Shift = "I", Status = "Absent", Created_IP = "127.0.0.1" };
        string id = Rows(ufm.Center_Abs_UFM(entry))[0]["pk_id"].ToString();

        var select = new Cls_Variable_Absent_UFM { Action = "select", College_Code = "C001", Date = "2021-03-15" };
        var row = Rows(ufm.Center_Abs_UFM(select)).Single(r => (string)r["pk_id"] == id);
        Assert.Equal("50001,50002", row["roll_list"]);
        Assert.Equal("Absent", row["status"]);
        // The select filters by date, so the next day does not list the entry.
        select.Date = "2021-03-16";
        Assert.DoesNotContain(id, Column(ufm.Center_Abs_UFM(select), "pk_id"));

        ufm.Center_Abs_UFM(new Cls_Variable_Absent_UFM { Action = "delete", Registration_ID = id });
        // With the date cleared, the deleted id must still be missing.
        select.Date = null;
        Assert.DoesNotContain(id, Column(ufm.Center_Abs_UFM(select), "pk_id"));
    }
}
