/*
 * Tests for the registration reports, run against shared data: each test saves or corrects a
 * record through the data classes, then reads it back through the report queries. Counts are
 * compared with values read just before saving, so older rows do not affect the result. Where a
 * list is compared whole, order matters too.
 */
using System.Data;
using DL_LANBELIO_UNIVERSITY;
using Xunit;
using static Forms;

public class ReportTests
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own registration
    /// object.
    /// </summary>
    readonly DL_Examination_Registration registration = new DL_Examination_Registration();

    // A degree correction shows when the record is read again, in its own session's records.
    [Fact]
    public void DegreeCorrectionShowsWhenTheRecordIsReadAgain()
    {
        Assert.Equal("Ravi Kumar", Rows(registration.getdegreeCorrectionlogin("190001"))[0]["student_name_english"]);
        // Before any correction, the 2018-19 session query finds nothing for this roll number,
        // even though the main query finds it.
        Assert.Empty(Rows(registration.getdegreeCorrlogin2018_19("190001")));
        // The correction is seen only through viewdegreedetail, which returns it in the
        // modified_sname columns.
        registration.updatecorrection("190001", "1", "Spelling of name", "Ravi Kumar Sharma", "रवि कुमार शर्मा");
        var record = Rows(registration.viewdegreedetail("190001"))[0];
        Assert.Equal("Ravi Kumar Sharma", record["modified_sname_english"]);
        Assert.Equal("रवि कुमार शर्मा", record["modified_sname_hindi"]);

        Assert.Equal("Sunita Sharma", Rows(registration.getdegreeCorrlogin2018_19("180001"))[0]["student_name_english"]);
        registration.updatecorrsession2018_19("180001", "1", "Father's name", "Sunita Verma", "सुनीता वर्मा");
        Assert.Equal("Father's name", Rows(registration.viewdegdetail_2018_19("180001"))[0]["correction_remark"]);
        // The 2018-19 correction must not appear in the main session's detail query; the two
        // sessions are kept apart.
        Assert.Empty(Rows(registration.viewdegreedetail("180001")));
    }

    // A paper count changes when a form with that paper is saved; compulsory and non-creamy-layer counts apart.
    [Fact]
    public void DiscrepancyCountsFollowTheSavedForms()
    {
        // The total column is read as a string and parsed. Single throws if the paper is missing
        // or listed twice, so each paper must appear exactly once.
        int Count(DataSet ds, string paper) => int.Parse((string)Rows(ds).Single(r => (string)r["paper_code"] == paper)["total"]);
        // Baselines are taken before any form is saved, so the asserts check only the change.
        int main = Count(registration.MainPaper_Discrepancy("1"), "BA1-HIS-1"), exam = Count(registration.bindPaperCount("BA1"), "BA1-HIS-1");
        int compulsory = Count(registration.ComPaper_Discrepancy("1"), "BA1-ENV"), ncl = Count(registration.NC_ComPaper_Discrepancy("1"), "BA1-ENV");

        var fresh = new DL_Examination_Registration_Fresh();
        // Student 14001 takes both the main history paper and the compulsory environment paper.
        fresh.Get_Set_Student_Details(Student("1", "C001", "Regular", "14001", "BA1-HIS-1", "BA1-ENV"));
        var ncStudent = Student("1", "C001", "Regular", "14002", "BA1-ENV");
        // Column 13 of this student's row is set to NCL, so only this form should count in the
        // non-creamy-layer figure.
        ncStudent.TT_Student_Details.Rows[0][13] = "NCL";
        fresh.Get_Set_Student_Details(ncStudent);

        Assert.Equal(main + 1, Count(registration.MainPaper_Discrepancy("1"), "BA1-HIS-1"));
        Assert.Equal(exam + 1, Count(registration.bindPaperCount("BA1"), "BA1-HIS-1"));
        // The compulsory paper never enters the main-paper list, even though it was saved on a
        // form.
        Assert.DoesNotContain("BA1-ENV", Column(registration.MainPaper_Discrepancy("1"), "paper_code"));
        // Both saved forms carry BA1-ENV, so the compulsory count rises by two. The
        // non-creamy-layer count rises by one.
        Assert.Equal(compulsory + 2, Count(registration.ComPaper_Discrepancy("1"), "BA1-ENV"));
        Assert.Equal(ncl + 1, Count(registration.NC_ComPaper_Discrepancy("1"), "BA1-ENV"));
    }

    /// <summary>
    /// Each lookup is filtered by year part and compared as an ordered list.
    /// </summary>
    [Fact]
    public void DiscrepancyListsNameTheirCoursesAndPapers()
    {
        Assert.Equal(new[] { "Part I", "Part II", "Part III", "Previous", "Sem I", "Sem II", "Sem IV", "Sem VI" }, Column(registration.bindYearPart(), "year_part"));
        Assert.Equal(new[] { "Part I" }, Column(registration.bindComYearPart(), "year_part"));
        Assert.Equal(new[] { "BAHPS1", "BA1", "BSCBED1" }, Column(registration.BindCourseForDescripancy("Part I"), "course_code"));
        Assert.Equal(new[] { "BSCBED1" }, Column(registration.Bind_BSC_BED("Part I"), "course_code"));
        Assert.Equal(new[] { "BSCBED2" }, Column(registration.Bind_BSC_BED_II("Part II"), "course_code"));
        Assert.Equal(new[] { "BSCBED3" }, Column(registration.Bind_BSC_BED_III("Part III"), "course_code"));
        Assert.Equal(new[] { "BA3" }, Column(registration.BindCourseDescr_BA_III("Part III"), "course_code"));
        Assert.Equal(new[] { "BAHPS1" }, Column(registration.BA_HONS_POL_SCIENCE_PART_I("Part I"), "course_code"));
        Assert.Equal(new[] { "MSCZOO1" }, Column(registration.Bind_MSC_PREVIOUS_ZOOLOGY("Previous"), "course_code"));
        // The same course query returns no rows when given a year part that does not match.
        Assert.Empty(Rows(registration.Bind_MSC_PREVIOUS_ZOOLOGY("Part I")));
        Assert.Equal(new[] { "MSCZOO1-1" }, Column(registration.Bind_MSc_Previous_Zoology_Paper("Previous"), "paper_code"));
        Assert.Equal(new[] { "BA3-HIS-1", "BSCBED3-EDU" }, Column(registration.Bind_Ug_Paper("Part III"), "paper_code"));
    }

    // The fresh forms of a year part and student type; a senior form is not one.
    [Fact]
    public void FreshFormMonitoringListsTheFreshForms()
    {
        // Form numbers come from the first row that the save returns.
        string form = Rows(new DL_Examination_Registration_Fresh().Get_Set_Student_Details(Student("5", "C001", "Regular", "15001", "BSCBED2-ZOO")))[0]["form_no"].ToString();
        string senior = Rows(new DL_Examination_Registration_Senior().Get_Set_Student_Details(Student("5", "C001", "Regular", "15002")))[0]["form_no"].ToString();

        Assert.Contains("Part II", Column(registration.bindYearPartForFreshForm(), "year_part"));
        var list = Column(registration.bindfreshfordetail("Part II", "Regular"), "form_no");
        Assert.Contains(form, list);
        Assert.DoesNotContain(senior, list);
        // With the same year part but the other student type, the fresh form is not listed.
        Assert.DoesNotContain(form, Column(registration.bindfreshfordetail("Part II", "Private"), "form_no"));
        Assert.Equal("Student 15001", Rows(registration.GetDetail(form))[0]["student_name_english"]);
    }
}
