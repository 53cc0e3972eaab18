/*
 * Integration tests that run DBIndex against a MySQL database, building an index of ListProducts
 * in a fresh temporary folder for each test and checking searches, field lookups, incremental
 * updates, ordering and paging against known rows. Each test runs in its own class instance, so
 * the constructor points the static Settings at that instance's folder and resets the language,
 * and Dispose deletes the folder. Tests that add rows to Product remove them in a finally block so
 * that the other tests still see the original catalog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MySqlConnector;
using Search.Net;
using Search.Net.Fields;
using Search.Net.Util;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Search.Net.Tests
{
    /// <summary>
    /// DBIndex's jobs on the procedure ListProducts of examples/catalog.sql, which ./run.sh test loads
    /// </summary>
    public class DBIndexTests : IDisposable
    {
        private const string sProcedure = "ListProducts";
        private const string sInsertRaft = "INSERT INTO Product VALUES (@Id, @Name, 'rafts', 'River Works', 60.00, 5, TRUE)";
        /// <summary>
        /// SEARCHNET_CONNECTION overrides the default local connection string when it is set.
        /// </summary>
        private readonly string sConnectionString = Environment.GetEnvironmentVariable("SEARCHNET_CONNECTION") ?? "Server=localhost;Database=searchnet;User ID=searchnet;Password=searchnet";
        /// <summary>
        /// A new GUID per instance keeps the index files of one test apart from every other test's.
        /// </summary>
        private readonly string sFolder = Path.Combine(Path.GetTempPath(), "searchnet-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Name is weighted 3, and Supplier is indexed but marked NotOutPut, which the field file
        /// records as "Supplier|System.String|True|0".
        /// </summary>
        private readonly List<FieldProcedure> lstFields = new List<FieldProcedure>()
        {
            new FieldProcedure() { FieldName = "Name", Weight = 3 },
            new FieldProcedure() { FieldName = "Supplier", NotOutPut = true }
        };
        /// <summary>
        /// Receives the total number of matches from each Search, which is not reduced by paging.
        /// </summary>
        private Int32 iNumberRecords;

        public DBIndexTests()
        {
            System.IO.Directory.CreateDirectory(sFolder);
            // Settings is static, so each test must set it again here; otherwise a language set
            // earlier, as in the stop-word test, would still be active.
            Settings.DirectoryStoredIndex = sFolder;
            Settings.PrincipalLanguageInData = "en-US";
            Settings.StopWordsAnotherLanguage = new List<string>();
        }

        public void Dispose()
        {
            System.IO.Directory.Delete(sFolder, true);
        }

        [Fact]
        public void CreateDBIndexHidesNotOutPutColumnsAndListsColumnsInFieldFile()
        {
            Assert.True(DBIndex.CreateDBIndex(sProcedure, sConnectionString, lstFields));

            DataTable dtRows = DBIndex.Search("harbor", sProcedure, out iNumberRecords);

            // harbor matches rows 1, 5 and 6, and the assertion sorts them because it checks
            // membership, not rank.
            Assert.Equal(new[] { 1, 5, 6 }, Ids(dtRows).OrderBy(i => i));
            // The score column is added in front of the procedure's own columns.
            Assert.Equal("SearchNetDBIndex_Score", dtRows.Columns[0].ColumnName);
            Assert.False(dtRows.Columns.Contains("Supplier"));
            // Price comes back as a decimal, matching the System.Decimal type recorded in the
            // field file.
            Assert.Equal(12.50m, dtRows.Select("ProductId = 1")[0]["Price"]);
            // Only fields listed in lstFields have the NotOutPut flag and the weight written after
            // their type; every other column has just its name and type.
            Assert.Equal(new[] { "ProductId|System.Int32", "Name|System.String|False|3", "Category|System.String", "Supplier|System.String|True|0", "Price|System.Decimal", "Stock|System.Int32", "Active|System.Boolean" },
                File.ReadAllLines(Path.Combine(sFolder, sProcedure, sProcedure + ".fSP")));
        }

        [Fact]
        public void ReCreateDBIndexWithFastSwapAnswersTheChangedRows()
        {
            DBIndex.CreateDBIndex(sProcedure, sConnectionString, lstFields);

            try
            {
                Execute(sInsertRaft, 7, "Green raft");

                Assert.True(DBIndex.ReCreateDBIndex(sProcedure, sConnectionString, lstFields, true));

                DataTable dtRows = DBIndex.Search("raft", sProcedure, out iNumberRecords);
                Assert.Equal(new[] { 7 }, Ids(dtRows));
                Assert.False(dtRows.Columns.Contains("Supplier"));
                // A fast swap must leave no directory ending in _TEMP in the index folder once it
                // has finished.
                Assert.Empty(System.IO.Directory.GetDirectories(sFolder, "*_TEMP"));
            }
            finally
            {
                // The @Id value 0 is passed but not used; the delete removes every raft row added
                // by this test.
                Execute("DELETE FROM Product WHERE Category = @Name", 0, "rafts");
            }
        }

        [Fact]
        public void UpdateRecordsInIndexInsertsReplacesAndDeletesTheRowsOfAKey()
        {
            List<FieldFind> lstKey = new List<FieldFind>() { new FieldFind() { FieldName = "Category", Value = "rafts" } };
            DBIndex.CreateDBIndex(sProcedure, sConnectionString, lstFields);

            try
            {
                Execute(sInsertRaft, 7, "Green raft");
                Execute(sInsertRaft, 8, "Grey raft");
                // The key selects both raft rows, so Insert indexes both and returns 2.
                Assert.Equal(2, DBIndex.UpdateRecordsInIndex(sProcedure, sConnectionString, lstKey, Moviment.Insert));

                Execute("UPDATE Product SET Name = @Name WHERE ProductId = @Id", 7, "Yellow raft");
                // Update re-reads both raft rows, so the index now holds "Yellow raft" in place of
                // "Green raft".
                Assert.Equal(2, DBIndex.UpdateRecordsInIndex(sProcedure, sConnectionString, lstKey, Moviment.Update));
                DataTable dtRows = DBIndex.FindInFields(lstKey, sProcedure, true);
                Assert.Equal(new[] { "Grey raft", "Yellow raft" }, dtRows.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).OrderBy(s => s));

                Assert.Equal(2, DBIndex.UpdateRecordsInIndex(sProcedure, sConnectionString, lstKey, Moviment.Delete));
                // After Delete nothing in the index matches the key, and FindInFields returns null
                // rather than an empty table.
                Assert.Null(DBIndex.FindInFields(lstKey, sProcedure, true));

                Assert.Equal(1, DBIndex.UpdateRecordsInIndex(sProcedure, sConnectionString, new List<FieldFind>() { new FieldFind() { FieldName = "ProductId", Value = 1 } }, Moviment.Update));
                // Updating row 1 by its key replaces that row, so kayak still finds rows 1 and 6
                // with no duplicate.
                Assert.Equal(new[] { 1, 6 }, Ids(DBIndex.Search("kayak", sProcedure, out iNumberRecords)).OrderBy(i => i));
            }
            finally
            {
                Execute("DELETE FROM Product WHERE Category = @Name", 0, "rafts");
            }
        }

        [Fact]
        public void FindInFieldsNeedsEveryFieldWithAndAndAnyWithOr()
        {
            List<FieldFind> lstFind = new List<FieldFind>()
            {
                new FieldFind() { FieldName = "Category", Value = "boats" },
                new FieldFind() { FieldName = "Active", Value = false }
            };
            DBIndex.CreateDBIndex(sProcedure, sConnectionString, lstFields);

            // With AND a row must match both fields: row 6 is the only inactive boat.
            Assert.Equal(new[] { 6 }, Ids(DBIndex.FindInFields(lstFind, sProcedure, true)));
            // With OR a row may match either field: boats 1, 2 and 6 plus inactive row 3.
            Assert.Equal(new[] { 1, 2, 3, 6 }, Ids(DBIndex.FindInFields(lstFind, sProcedure, false)));
        }

        [Fact]
        public void SearchFindsTermsPhrasesOrdersPagesAndRetriesWithWildcards()
        {
            DBIndex.CreateDBIndex(sProcedure, sConnectionString, lstFields);

            Assert.Equal(new[] { 1, 6 }, Ids(DBIndex.Search("kayak", sProcedure, out iNumberRecords)).OrderBy(i => i));
            Assert.Equal(2, iNumberRecords);
            Assert.Equal(new[] { 2 }, Ids(DBIndex.Search("blue canoe", sProcedure, 0.5F, out iNumberRecords)));
            // Ordering by Stock overrides the score: false gives 1, 6, 2 and true gives the
            // reverse, 2, 6, 1.
            Assert.Equal(new[] { 1, 6, 2 }, Ids(DBIndex.Search("boats", sProcedure, 1.0F, "Stock", false, out iNumberRecords)));
            Assert.Equal(new[] { 2, 6, 1 }, Ids(DBIndex.Search("boats", sProcedure, 1.0F, "Stock", true, out iNumberRecords)));
            // Of the three matches ordered 1, 6, 2, only 2 is left, which fits page 1 counted from
            // zero with two rows per page; iNumberRecords still counts all three.
            Assert.Equal(new[] { 2 }, Ids(DBIndex.Search("boats", sProcedure, 1, 2, 1.0F, "Stock", false, out iNumberRecords)));
            Assert.Equal(3, iNumberRecords);
            // Partial words find the same rows as kayak and boats together.
            Assert.Equal(new[] { 1, 2, 6 }, Ids(DBIndex.Search("kay boa", sProcedure, out iNumberRecords)).OrderBy(i => i));
        }

        [Fact]
        public void SearchBoostsEachWordButTheLastHalvingFromLeftToRight()
        {
            DBIndex.CreateDBIndex(sProcedure, sConnectionString, lstFields);

            // Rows are ranked by the earliest query word they match: kayak rows 1 and 6, then the
            // vest row 5, then the canoe row 2.
            Assert.Equal(new[] { 1, 6, 5, 2 }, Ids(DBIndex.Search("kayak vest canoe", sProcedure, out iNumberRecords)));
        }

        [Fact]
        public void StopWordsOfTheLanguageAreNotFoundAndAccentsAreFolded()
        {
            DBIndex.CreateDBIndex(sProcedure, sConnectionString, lstFields);
            // the is an English stop word, so it is not indexed and Search returns null.
            Assert.Null(DBIndex.Search("the", sProcedure, out iNumberRecords));
            // The query without accents still finds row 4.
            Assert.Equal(new[] { 4 }, Ids(DBIndex.Search("acai", sProcedure, out iNumberRecords)));

            Settings.PrincipalLanguageInData = "es-ES";
            Settings.StopWordsAnotherLanguage = new List<string>() { "paddle" };
            DBIndex.CreateDBIndex(sProcedure, sConnectionString, lstFields);
            Assert.Null(DBIndex.Search("paddle", sProcedure, out iNumberRecords));
            // Under es-ES, the is no longer a stop word and finds row 3, while the extra stop word
            // paddle is now ignored.
            Assert.Equal(new[] { 3 }, Ids(DBIndex.Search("the", sProcedure, out iNumberRecords)));

            Settings.StopWordsAnotherLanguage = new List<string>() { "paddle", "paddle" };
            // A stop word listed twice is rejected when the index is built.
            Assert.Equal("List of Stop Words dont repeater any item", Assert.Throws<Exception>(() => DBIndex.CreateDBIndex(sProcedure, sConnectionString, lstFields)).Message);
        }

        [Fact]
        public void MissingRequiredInformationThrows()
        {
            // An empty Value counts as missing for both update and find.
            List<FieldFind> lstEmpty = new List<FieldFind>() { new FieldFind() { FieldName = "Category", Value = "" } };

            Assert.Equal("Procedure Name is Required Information", Assert.Throws<Exception>(() => DBIndex.CreateDBIndex("", sConnectionString)).Message);
            Assert.Equal("Connection String is Required Information", Assert.Throws<Exception>(() => DBIndex.ReCreateDBIndex(sProcedure, "", true)).Message);
            Assert.Equal("Term(s) for Search is Required Information", Assert.Throws<Exception>(() => DBIndex.Search("", sProcedure, out iNumberRecords)).Message);
            Assert.Equal("Fields of Update is Required ", Assert.Throws<Exception>(() => DBIndex.UpdateRecordsInIndex(sProcedure, sConnectionString, lstEmpty, Moviment.Insert)).Message);
            Assert.Equal("Fields for Find is Required", Assert.Throws<Exception>(() => DBIndex.FindInFields(lstEmpty, sProcedure, true)).Message);
        }

        [Fact]
        public void SearchOrdersByDecimalAndBooleanColumns()
        {
            DBIndex.CreateDBIndex(sProcedure, sConnectionString, lstFields);

            Assert.Equal(new[] { 1, 6, 2 }, Ids(DBIndex.Search("boats", sProcedure, 1.0F, "Price", false, out iNumberRecords)));
            // false sorts before true, so the inactive row 6 comes ahead of rows 1 and 2.
            Assert.Equal(new[] { 6, 1, 2 }, Ids(DBIndex.Search("boats", sProcedure, 1.0F, "Active", false, out iNumberRecords)));
        }

        /// <summary>
        /// ProductId of each row, in the table's order
        /// </summary>
        private static IEnumerable<Int32> Ids(DataTable dtRows)
        {
            // Convert.ToInt32 reads the boxed ProductId, and ToArray keeps the table's row order
            // for ordered comparisons.
            return dtRows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ProductId"])).ToArray();
        }

        /// <summary>
        /// Runs a statement on the database with the parameters @Id and @Name
        /// </summary>
        private void Execute(string sCommand, Int32 iId, string sName)
        {
            // Each call opens its own connection and closes it at the end of the using block.
            using (MySqlConnection connection = new MySqlConnection(sConnectionString))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand(sCommand, connection);
                // Both parameters are always added, even when the statement uses only one of them,
                // as the DELETE calls with @Id 0 do.
                command.Parameters.AddWithValue("@Id", iId);
                command.Parameters.AddWithValue("@Name", sName);
                command.ExecuteNonQuery();
            }
        }
    }
}
