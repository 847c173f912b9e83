using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Data.SQLite;
using System.IO;
using Xunit;
using ZallaDor.Belvirex.DataLayer;
using ZallaDor.Belvirex.DomainClasses;

namespace Tests
{
    /// <summary>
    /// EF initializes a database once per process, so every test shares one file: an older database
    /// (up to AddedTransactionDetails) holding one transmission, which the first ApplicationUnit upgrades.
    /// </summary>
    public class DatabaseFixture
    {
        public static readonly string DatabasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "belvirex.sqlite");
        public static readonly DateTime OldTransmissionStart = new DateTime(2014, 9, 6, 13, 16, 23);

        public DatabaseFixture()
        {
            File.Delete(DatabasePath);
            new DbMigrator(new ZallaDor.Belvirex.DataLayer.Migrations.Configuration()).Update("201409061316239_AddedTransactionDetails");
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + DatabasePath))
            using (SQLiteCommand command = new SQLiteCommand("INSERT INTO Transmissions (StartDate, EndDate) VALUES (@start, @start)", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@start", OldTransmissionStart);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Records a transmission with one row of each kind through the repositories, as the calling program does.
        /// </summary>
        public static int Record(DateTime start)
        {
            using (ApplicationUnit unit = new ApplicationUnit())
            {
                Transmission transmission = new Transmission
                {
                    StartDate = start,
                    EndDate = start,
                    SentFiles = new List<SentFile> { new SentFile { FileName = "sent.xml" } },
                    SentFilesErrors = new List<SentFileError> { new SentFileError { Message = "sent error" } },
                    ReceivedFiles = new List<ReceivedFile> { new ReceivedFile { OriginalFileName = "received.xml" } },
                    ReceivedFilesErrors = new List<ReceivedFileError> { new ReceivedFileError { Subject = "received error" } }
                };
                unit.Transmissions.Add(transmission);
                unit.SaveChanges();
                return transmission.TransmissionId;
            }
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
}
