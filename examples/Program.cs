/*
 * Runs a walkthrough of DBIndex against a MySQL-protocol database through MySqlConnector. It
 * points the index folder at a temporary subfolder and builds the index of procedure ListProducts.
 * It then runs free-text, sorted and field searches, and changes product 7 by insert, update and
 * delete, calling UpdateRecordsInIndex with the matching Moviment after each change. Finally it
 * rebuilds the index and searches again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using MySqlConnector;
using Search.Net;
using Search.Net.Fields;
using Search.Net.Util;

namespace Search.Net.Example
{
    /// <summary>
    /// Builds, searches and updates the index of the procedure ListProducts of examples/catalog.sql
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            string sConnectionString = Environment.GetEnvironmentVariable("SEARCHNET_CONNECTION") ?? "Server=localhost;Database=searchnet;User ID=searchnet;Password=searchnet";
            Int32 iNumberRecords;

            // Settings are static and shared, so they take effect for every DBIndex call below;
            // CreateDirectory does nothing when the folder already exists.
            Settings.DirectoryStoredIndex = Path.Combine(Path.GetTempPath(), "searchnet-example");
            Settings.PrincipalLanguageInData = "en-US";
            System.IO.Directory.CreateDirectory(Settings.DirectoryStoredIndex);

            List<FieldProcedure> lstFields = new List<FieldProcedure>();
            // Supplier's words stay searchable, but the column is dropped from the tables that
            // Print shows.
            lstFields.Add(new FieldProcedure() { FieldName = "Supplier", NotOutPut = true });
            lstFields.Add(new FieldProcedure() { FieldName = "Name", Weight = 3 });
            DBIndex.CreateDBIndex("ListProducts", sConnectionString, lstFields);

            Print("Search \"kayak\"", DBIndex.Search("kayak", "ListProducts", out iNumberRecords));
            Print("Search \"boats\" ordered by Stock", DBIndex.Search("boats", "ListProducts", 1.0F, "Stock", false, out iNumberRecords));

            List<FieldFind> lstFind = new List<FieldFind>();
            lstFind.Add(new FieldFind() { FieldName = "Category", Value = "gear" });
            Print("FindInFields Category = gear", DBIndex.FindInFields(lstFind, "ListProducts", true));

            List<FieldFind> lstKey = new List<FieldFind>();
            // The key and Execute's @Id both use 7, so each index update names the same product
            // that the statement just changed.
            lstKey.Add(new FieldFind() { FieldName = "ProductId", Value = 7 });
            Execute(sConnectionString, "INSERT INTO Product VALUES (@Id, 'Green raft', 'boats', 'River Works', 60.00, 5, TRUE)");
            Console.WriteLine("Insert: " + DBIndex.UpdateRecordsInIndex("ListProducts", sConnectionString, lstKey, Moviment.Insert));
            Execute(sConnectionString, "UPDATE Product SET Name = 'Yellow raft' WHERE ProductId = @Id");
            Console.WriteLine("Update: " + DBIndex.UpdateRecordsInIndex("ListProducts", sConnectionString, lstKey, Moviment.Update));
            Print("Search \"raft\"", DBIndex.Search("raft", "ListProducts", out iNumberRecords));
            Execute(sConnectionString, "DELETE FROM Product WHERE ProductId = @Id");
            Console.WriteLine("Delete: " + DBIndex.UpdateRecordsInIndex("ListProducts", sConnectionString, lstKey, Moviment.Delete));

            DBIndex.ReCreateDBIndex("ListProducts", sConnectionString, lstFields, true);
            Print("Search \"blue\" after ReCreateDBIndex", DBIndex.Search("blue", "ListProducts", out iNumberRecords));
        }

        /// <summary>
        /// Runs a statement on the example's row, ProductId 7
        /// </summary>
        private static void Execute(string sConnectionString, string sCommand)
        {
            // Each statement opens its own connection, and the using block disposes it even when
            // ExecuteNonQuery throws.
            using (MySqlConnection connection = new MySqlConnection(sConnectionString))
            {
                connection.Open();
                MySqlCommand command = new MySqlCommand(sCommand, connection);
                // @Id is always bound to 7, whatever the statement.
                command.Parameters.AddWithValue("@Id", 7);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Prints the rows of a table, one line each
        /// </summary>
        private static void Print(string sTitle, DataTable dtRows)
        {
            Console.WriteLine(sTitle + ":");

            // A null table prints "(no rows)", while an empty table prints only the title.
            if (dtRows == null)
            {
                Console.WriteLine("  (no rows)");
                return;
            }

            foreach (DataRow drRow in dtRows.Rows)
            {
                // DBNull values print as empty text, so a row with a null column shows as two
                // separators side by side, for example "7 |  | boats".
                Console.WriteLine("  " + string.Join(" | ", drRow.ItemArray));
            }
        }
    }
}
