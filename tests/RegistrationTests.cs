/*
 * Checks the student-side registration classes against the shared databases: forms saved with
 * Forms.Student are read back by id, form number, reference number and course type, found again
 * for reprint, paid through e-Mitra, a payment gateway and ICICI, and edited. The five form
 * classes go through the same master lists and the same save-and-read cycle, so each must reach
 * the same masters and store all three tables. DL_Examination_Registration serves the lookups
 * named 2020 and the payment status, while DL_Examination_Registration_Fresh saves forms that the
 * lookups without 2020 and the 21 edit methods read. Saved rows persist, so each test uses its own
 * roll numbers and looks for its rows inside lists.
 */
using System.Data;
using System.Data.SqlClient;
using DL_LANBELIO_UNIVERSITY;
using Xunit;
using static Forms;

public class RegistrationTests
{
    readonly DL_Examination_Registration registration = new DL_Examination_Registration();
    readonly DL_Examination_Registration_Fresh fresh = new DL_Examination_Registration_Fresh();

    /// <summary>
    /// Saves a form at college C001 through DL_Examination_Registration and returns the first row
    /// of the save's result, which holds pk_registration_id, form_no and form_reference_no.
    /// </summary>
    DataRow Save2020(string courseId, string type, string roll, params string[] papers) =>
        Rows(registration.Get_Set_Student_Details(Student(courseId, "C001", type, roll, papers)))[0];

    // The five forms' lists and the edit page's state and district lists.
    [Fact]
    public void DropDownListsComeFromTheMasters()
    {
        // Each of the five form classes' master methods must answer every action below the same
        // way.
        var lists = new Func<Cls_Variable_Registration, DataSet>[] { registration.Get_Master_Tbl_Details,
            new DL_Examination_Registration_Form().Get_Master_Tbl_Details, fresh.Get_Master_Tbl_Details,
            new DL_Examination_Registration_Senior().Get_Master_Tbl_Details, new DL_Exam_Registration_PG_Senior().Get_Master_Tbl_Details };
        foreach (var list in lists)
        {
            // Assert.Equal compares in order, so each list must come back sorted by name or code.
            Assert.Equal(new[] { "Madhya Pradesh", "Rajasthan" }, Column(list(new Cls_Variable_Registration { Action = "get_state" }), "state_name"));
            Assert.Equal(new[] { "Ajmer", "Jaipur" }, Column(list(new Cls_Variable_Registration { Action = "get_district", State_Name = "Rajasthan" }), "district_name"));
            Assert.Equal(new[] { "D.L.L. Sem I", "M.Ed. Sem IV", "M.Sc. Previous Zoology" }, Column(list(new Cls_Variable_Registration { Action = "get_course", Course_Type = "PG" }), "course_name"));
            // With District_ID empty, course 8 alone decides the list, which holds only Law
            // College Ajmer.
            Assert.Equal(new[] { "Law College Ajmer" }, Column(list(new Cls_Variable_Registration { Action = "get_college", District_ID = "", Course_ID = "8" }), "college_name"));
            Assert.Equal(new[] { "LLB2-CON", "LLB2-CRI" }, Column(list(new Cls_Variable_Registration { Action = "get_subject", Course_ID = "8" }), "paper_code"));
        }
        // With neither district nor course given, the college list holds both colleges.
        Assert.Equal(2, Rows(registration.Get_Master_Tbl_Details(new Cls_Variable_Registration { Action = "get_college" })).Count);

        var edit = new DL_Examination_Registration_Edit_Details();
        // The edit page's binders return the same state list in both versions; BindDistrict takes
        // a state name, so Madhya Pradesh gives only Bhopal.
        Assert.Equal(new[] { "Madhya Pradesh", "Rajasthan" }, Column(edit.BindState(), "state_name"));
        Assert.Equal(new[] { "Madhya Pradesh", "Rajasthan" }, Column(edit.BindState21(), "state_name"));
        Assert.Equal(new[] { "Bhopal" }, Column(edit.BindDistrict("Madhya Pradesh"), "district_name"));
        Assert.Equal(new[] { "Ajmer", "Jaipur" }, Column(edit.BindDistrict21("Rajasthan"), "district_name"));
    }

    [Fact]
    public void UnknownActionGivesSqlException()
    {
        // An unknown Action comes back from the procedure as an error, raised as SqlException; so
        // does a report method called with another report's action name, so the action string must
        // match the method.
        Assert.Throws<SqlException>(() => fresh.Get_Master_Tbl_Details(new Cls_Variable_Registration { Action = "no_such_action" }));
        Assert.Throws<SqlException>(() => new DL_College_Student_Verification().Get_NR_Report_LLB6("Get_NR_Report_MED4", "C001"));
    }

    // Each of the five forms saves the student, the qualifications and the papers.
    [Fact]
    public void EachFormSavesTheRegistration()
    {
        var senior = new DL_Examination_Registration_Senior();
        var form = new DL_Examination_Registration_Form();
        var pgSenior = new DL_Exam_Registration_PG_Senior();
        // Each pair is a class's save method and the read method that finds its forms by form
        // number; the 2020 class reads with Get_Student_Data_APPID_2020.
        var savers = new (Func<Cls_Variable_Registration, DataSet> save, Func<string, DataSet> read)[] {
            (registration.Get_Set_Student_Details, registration.Get_Student_Data_APPID_2020), (form.Get_Set_Student_Details, form.Get_Student_Data_APPID),
            (fresh.Get_Set_Student_Details, fresh.Get_Student_Data_APPID), (senior.Get_Set_Student_Details, senior.Get_Student_Data_APPID),
            (pgSenior.Get_Set_Student_Details, pgSenior.Get_Student_Data_APPID) };
        int n = 0;
        foreach (var (save, read) in savers)
        {
            // n numbers the rolls 70000 to 70004 in array order, so the senior class, fourth,
            // saves roll 70003.
            string roll = "7000" + n++;
            var cls = Student("1", "C001", "Regular", roll, "BA1-HIS-1", "BA1-ENV");
            // Comp_Mark_1 is set on every form but read back only for the senior class's form
            // after the loop.
            cls.Comp_Mark_1 = "45";
            var saved = Rows(save(cls))[0];
            var back = read(saved["form_no"].ToString());
            // read returns three tables: the form, then its qualifications, then its papers.
            Assert.Equal(saved["form_reference_no"], Rows(back)[0]["form_reference_no"]);
            Assert.Equal("Student " + roll, Rows(back)[0]["student_name_english"]);
            Assert.Equal(new[] { "Senior Secondary" }, Column(back, "exam_name", 1));
            // Papers come back ordered by code, BA1-ENV before BA1-HIS-1, though saved the other
            // way round.
            Assert.Equal(new[] { "BA1-ENV", "BA1-HIS-1" }, Column(back, "paper_code", 2));
        }
        // The senior class's get_student action finds the form by roll number and returns
        // comp_mark_1 as saved, the text 45.
        Assert.Equal("45", Rows(senior.Get_Master_Tbl_Details(new Cls_Variable_Registration { Action = "get_student", Roll_No = "70003" }))[0]["comp_mark_1"]);
    }

    [Fact]
    public void FormWithoutAStudentRowIsRefused()
    {
        var cls = Student("1", "C001", "Regular", "71000", "BA1-HIS-1");
        // Clearing the rows keeps the table's columns but sends no student row, which the save
        // procedure refuses.
        cls.TT_Student_Details.Rows.Clear();
        Assert.Throws<SqlException>(() => fresh.Get_Set_Student_Details(cls));
    }

    [Fact]
    public void RegistrationsAreReadBackByIdFormNumberAndCourseType()
    {
        // Reads the total for Private students at C002, or 0 where the count has no such row yet;
        // totals come back as text.
        string Count(DataSet ds) => Rows(ds).Where(r => (string)r["college_code"] == "C002" && (string)r["student_type"] == "Private").Select(r => (string)r["total"]).SingleOrDefault() ?? "0";
        string before = Count(registration.CountCollegeStudentType2021());
        var saved = Rows(fresh.Get_Set_Student_Details(Student("8", "C002", "Private", "80001", "LLB2-CON")))[0];
        string form = saved["form_no"].ToString();

        Assert.Equal((int.Parse(before) + 1).ToString(), Count(registration.CountCollegeStudentType2021()));
        Assert.Contains(form, Column(fresh.Get_Student_Data(), "form_no"));
        Assert.Equal(form, Rows(registration.Get_Student_Data_ID(saved["pk_registration_id"].ToString()))[0]["form_no"]);
        Assert.Equal(form, Rows(registration.Get_Student_Data_APPID(form))[0]["form_no"]);
        // Course 8 is not among the PG courses listed in the drop-down test, so the UG lookup
        // finds the form and the PG one doesn't.
        Assert.Single(Rows(registration.Get_Student_Data_APPID_UG(form)));
        Assert.Empty(Rows(registration.Get_Student_Data_APPID_PG(form)));
        // A form saved through fresh must not appear in the 2020 lookup.
        Assert.Empty(Rows(registration.Get_Student_Data_APPID_2020(form)).Where(r => (string)r["roll_no"] == "80001"));
    }

    [Fact]
    public void FormIsFoundAndReprintedOnlyWithItsDateOfBirth()
    {
        string reference = Save2020("1", "Regular", "90001", "BA1-HIS-1")["form_reference_no"].ToString();
        // Forms.Student gives every form the birth date 2002-02-02, so only that date reprints it;
        // a day later returns nothing.
        Assert.Single(Rows(registration.Reprint_Form2020(reference, "2002-02-02")));
        Assert.Empty(Rows(registration.Reprint_Form2020(reference, "2002-02-03")));
        Assert.Equal("Student 90001", Rows(registration.searchbyform2020(reference))[0]["student_name_english"]);
        // Forms.Student makes the mobile 98 followed by the roll, 9890001 here, so the search with
        // 9890002 finds nothing.
        Assert.Equal(new[] { reference }, Column(registration.Search_Ref_Number2020("Student 90001", "Father 90001", "9890001", "2002-02-02"), "form_reference_no"));
        Assert.Empty(Rows(registration.Search_Ref_Number2020("Student 90001", "Father 90001", "9890002", "2002-02-02")));
        var status = registration.CheckPaymentStatus(reference);
        Assert.Equal("Unpaid", Rows(status)[0]["payment_status"]);
        // An unpaid form has an empty second table, which holds its transactions.
        Assert.Empty(Rows(status, 1));
        Assert.Equal(new[] { "482913", "120455" }, Column(registration.getotp2020(), "otp"));
    }

    // A payment recorded as successful shows in CheckPaymentStatus; an unsuccessful one doesn't mark the form paid.
    [Fact]
    public void SuccessfulPaymentsMarkTheFormPaid()
    {
        // Posts one e-Mitra transaction with id T- plus the status and returns is_success as text:
        // False for FAILED, True for SUCCESS.
        string Emitra(string reference, string status) => Rows(registration.insert_Transaction_Emitra2020("insert_Transaction_Emitra", "T-" + status, "500", reference, "200", "R1", "0", "500",
            "20201001101010", status, "msg", "token", "sum", "127.0.0.1", "{}", "{}", "{}"))[0]["is_success"].ToString();
        string reference = Save2020("1", "Regular", "10001", "BA1-HIS-1")["form_reference_no"].ToString();

        Assert.Equal("False", Emitra(reference, "FAILED"));
        // A failed transaction leaves the form Unpaid.
        Assert.Equal("Unpaid", Rows(registration.CheckPaymentStatus(reference))[0]["payment_status"]);
        Assert.Equal("True", Emitra(reference, "SUCCESS"));
        var status = registration.CheckPaymentStatus(reference);
        Assert.Equal("Paid", Rows(status)[0]["payment_status"]);
        // Both attempts stay recorded, the failed one first, in the second table.
        Assert.Equal(new[] { "T-FAILED", "T-SUCCESS" }, Column(status, "transaction_id", 1));

        // Saved with no papers; a gateway transaction with status SUCCESS marks it paid.
        string gate = Save2020("1", "Regular", "10002")["form_reference_no"].ToString();
        registration.insert_Transaction_paymentgate2020("insert_Transaction_paymentgate", "enc", "{}", "Y", "M1", "ts", gate, "500", "500", "S1", "PG-1", "R2",
            "ts", "SUCCESS", "UPI", "B1", "ts", "200", "ok", "", "", "sum");
        Assert.Equal("Paid", Rows(registration.CheckPaymentStatus(gate))[0]["payment_status"]);

        string icici = Save2020("1", "Regular", "10003")["form_reference_no"].ToString();
        // ICICI code E001 leaves the form Unpaid; the same payment sent again through
        // Insert_Transaction_ICICI_EVAL with E000 marks it Paid.
        var payment = new cls_payment_icici { Action = "Insert_Transaction_ICICI", ResponseCode = "E001", ReferenceNo = icici, UniqueRefNumber = "IC-1", TotalAmount = "500" };
        registration.Insert_Transaction_ICICI2020(payment);
        Assert.Equal("Unpaid", Rows(registration.CheckPaymentStatus(icici))[0]["payment_status"]);
        payment.ResponseCode = "E000";
        registration.Insert_Transaction_ICICI_EVAL(payment);
        Assert.Equal("Paid", Rows(registration.CheckPaymentStatus(icici))[0]["payment_status"]);

        string form = Rows(fresh.Get_Set_Student_Details(Student("1", "C001", "Regular", "10004")))[0]["form_no"].ToString();
        // UpdateBankRefNo finds the form by number and sets bank_reference_no, read back through
        // fresh.
        registration.UpdateBankRefNo(form, "BANK-77", "NEFT");
        Assert.Equal("BANK-77", Rows(fresh.Get_Student_Data_APPID(form))[0]["bank_reference_no"]);
    }

    [Fact]
    public void ProvisionalRegistrationsAreListedWithTheirQualifications()
    {
        var provisional = Save2020("1", "Provisional", "11001", "BA1-HIS-1");
        string form = provisional["form_no"].ToString();
        string regular = Save2020("1", "Regular", "11002")["form_no"].ToString();

        // Only the form saved with Student_Type Provisional is found; the Regular one gives no row
        // and is left out of the full list.
        Assert.Single(Rows(registration.getprovisionaldata(form)));
        Assert.Empty(Rows(registration.getprovisionaldata(regular)));
        Assert.Equal("Student 11001", Rows(registration.ViewProvisionalDetail(form))[0]["student_name_english"]);
        // provisionalqualification takes pk_registration_id, not the form number; SS11001 is the
        // qualification roll number Forms.Student builds as SS plus the roll.
        Assert.Equal(new[] { "SS11001" }, Column(registration.provisionalqualification(provisional["pk_registration_id"].ToString()), "roll_no"));
        var all = Column(registration.ViewAllProvisionalDetail(), "form_no");
        Assert.Contains(form, all);
        Assert.DoesNotContain(regular, all);
    }

    // The edit pages change the personal details (a photo past 4000 characters too) and a qualification.
    [Fact]
    public void EditingChangesDetailsAndQualifications()
    {
        var edit = new DL_Examination_Registration_Edit_Details();
        var saved = Rows(fresh.Get_Set_Student_Details(Student("1", "C001", "Regular", "12001", "BA1-HIS-1")))[0];
        string form = saved["form_no"].ToString(), reference = saved["form_reference_no"].ToString();
        // Search_Ref_No21 finds a fresh form by its reference number.
        Assert.Equal(form, Rows(edit.Search_Ref_No21(reference))[0]["form_no"]);

        // The photo must come back whole, all 6000 characters.
        string photo = new string('p', 6000);
        edit.Udpate_Details21(form, "Asha Meena", "आशा मीणा", "Ram Meena", "", "Sita Meena", "", "2001-05-06", "F", "ST", "", "9829012345", "asha@mail.test",
            "Hindu", "Hindi", "Rajasthan", "Jaipur", "302001", "sign", "12", "Bani Park", "Station Road", photo, "admin", "EN-1");
        var details = Rows(edit.Search_Ref_No21(reference))[0];
        Assert.Equal("आशा मीणा", details["student_name_hindi"]);
        Assert.Equal(photo, details["photo"]);
        // The edit made through Udpate_Details21 must not show through Search_Ref_No, the lookup
        // without 21.
        Assert.Empty(Rows(edit.Search_Ref_No(reference)).Where(r => (string)r["student_name_english"] == "Asha Meena"));

        // The qualification row is changed by its pk_prequalificationid, taken from the search by
        // reference.
        string qualification = Rows(edit.Search_Qual_Data21(reference))[0]["pk_prequalificationid"].ToString();
        edit.Update_Qual_Data21(qualification, "Senior Secondary", "CBSE", "2019", "450", "500", "90", "SS-9", "Pass", "admin");
        var updated = Rows(edit.Search_Qual_Data21(reference))[0];
        Assert.Equal("CBSE", updated["board_name"]);
        Assert.Equal("90", updated["percentage"]);

        // A matching login returns the user row with its role; a wrong password returns no rows.
        Assert.Equal("Admin", Rows(edit.Validate_Login("admin", "admin@123"))[0]["user_role"]);
        Assert.Empty(Rows(edit.Validate_Login("admin", "admin@124")));
    }
}
