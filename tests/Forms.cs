using System.Data;
using DL_LANBELIO_UNIVERSITY;
using Xunit;

// The tests share the two databases: they run one at a time and each uses roll numbers of its own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Forms
{
    // A registration as the site's form builds it: the three table types in db/schema.sql's column order.
    public static Cls_Variable_Registration Student(string courseId, string college, string type, string roll, params string[] papers)
    {
        return new Cls_Variable_Registration
        {
            Action = "insert_student",
            TT_Student_Details = Table(18, new[] { courseId, college, type, roll, "Student " + roll, null, "Father " + roll, null,
                "Mother " + roll, null, "2002-02-02", "F", "GEN", "GEN", "98" + roll, roll + "@mail.test", "photo-" + roll, "sign-" + roll }),
            TT_PreQualification_Details = Table(8, new[] { "Senior Secondary", "RBSE", "2020", "410", "500", "82", "SS" + roll, "Pass" }),
            TT_Subject_Paper_Details = Table(2, papers.Select(p => new[] { p.Split('-')[0], p }).ToArray()),
        };
    }

    public static DataTable Table(int columns, params string[][] rows)
    {
        var table = new DataTable();
        for (int i = 0; i < columns; i++) table.Columns.Add("Column" + i, typeof(string));
        foreach (var row in rows) table.Rows.Add(row);
        return table;
    }

    public static List<DataRow> Rows(DataSet ds, int table = 0) => ds.Tables[table].Rows.Cast<DataRow>().ToList();

    public static List<string> Column(DataSet ds, string column, int table = 0) => Rows(ds, table).Select(r => r[column].ToString()).ToList();
}
