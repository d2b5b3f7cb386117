/*
 * Tests accessDB, each test on a fresh file in the temp folder. insDel should return the number of
 * rows a statement changes. getRecords should return every row as a list of strings. A failing
 * statement should give an empty or zero result, and later calls should still succeed.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using _484_robotic;
using Xunit;

public class accessDBTests
{
    //a new database file for each test
    private accessDB myDB = new accessDB("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));

    [Fact]
    public void insDelReturnsTheRowsAffected()
    {
        myDB.insDel("CREATE TABLE part (id INTEGER, name TEXT)");
        Assert.Equal(1, myDB.insDel("INSERT INTO part VALUES (1, 'arm')"));
        Assert.Equal(1, myDB.insDel("INSERT INTO part VALUES (2, 'leg')"));
        Assert.Equal(1, myDB.insDel("INSERT INTO part VALUES (3, 'leg')"));
        // Rows 2 and 3 both match 'leg', so the count is 2.
        Assert.Equal(2, myDB.insDel("UPDATE part SET name = 'wheel' WHERE name = 'leg'"));
    }

    [Fact]
    public void getRecordsReturnsTheRowsAsStrings()
    {
        myDB.insDel("CREATE TABLE part (id INTEGER, name TEXT)");
        myDB.insDel("INSERT INTO part VALUES (1, 'arm')");
        myDB.insDel("INSERT INTO part VALUES (2, 'leg')");
        ArrayList records = myDB.getRecords("SELECT id, name FROM part ORDER BY id DESC");
        // The integer id comes back as the string "2", and DESC puts that row first.
        Assert.Equal(new[] { new ArrayList { "2", "leg" }, new ArrayList { "1", "arm" } }, records.Cast<ArrayList>());
    }

    [Fact]
    public void errorsShowAMessageBoxAndTheConnectionIsClosed()
    {
        int shown = 0;
        Timer closer = new Timer { Interval = 100 };
        // Each tick closes every open form and counts it, so a blocking error box cannot stall the
        // test.
        closer.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().ToList()) { box.Close(); shown++; } };
        closer.Start();
        Assert.Empty(myDB.getRecords("SELECT * FROM missing"));
        myDB.insDel("CREATE TABLE part (id INTEGER)");
        Assert.Equal(0, myDB.insDel("DELETE FROM missing"));
        // This succeeds after a failed call, so the failure did not leave the database unusable.
        Assert.Equal(1, myDB.insDel("INSERT INTO part VALUES (1)"));
        closer.Stop();
        Assert.Equal(2, shown);
    }
}
