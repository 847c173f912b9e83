/*
 * Entity Framework context for the file, error and transmission tables, whose connection string
 * name comes from the app setting ConnectionStringName or falls back to DefaultConnection.
 * Construction first creates missing folders for a file-based database, then registers migration
 * to the latest version for an existing database or forces initialization of a new one.
 * SaveChanges rethrows validation failures with every message in the exception text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZallaDor.Belvirex.DomainClasses;

using System.Data;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Configuration;


namespace ZallaDor.Belvirex.DataLayer
{
    public class DataContext : DbContext
    {
        public DbSet<SentFile> SentFiles { get; set; }
        public DbSet<SentFileError> SentFilesErrors { get; set; }
        public DbSet<ReceivedFile> ReceivedFiles { get; set; }
        public DbSet<ReceivedFileError> ReceivedFilesError { get; set; }
        public DbSet<Transmission> Transmissions { get; set; }
        public DbSet<ToConfirmTransmission> TransmissionsToConfirm { get; set; }


        public static string ConnectionStringName
        {
            get { if(ConfigurationManager.AppSettings["ConnectionStringName"] != null){ return ConfigurationManager.AppSettings["ConnectionStringName"]; } return "DefaultConnection"; }
        }
        
        public DataContext() : base(ConnectionStringName)
        {
            DBInit();
        }

        public override int SaveChanges()
        {
            try
            {
                return base.SaveChanges();
                // If Validation succeeds it will continue to save the changes and return the result
                // The underlying base.SaveChanges() method returns an int which is the number of rows affected 
            }
            catch (DbEntityValidationException dbEx)
            {
                // Flattens the errors of every invalid entity; messages "Name is required" and
                // "Code is too long" become "Name is required; Code is too long" after the base
                // message.
                IEnumerable<string> errorMessages = dbEx.EntityValidationErrors.SelectMany(x => x.ValidationErrors).Select(x => x.ErrorMessage);
                var fullErrorMessage = string.Join("; ", errorMessages);
                throw new DbEntityValidationException(dbEx.Message + " The validation errors are: " + fullErrorMessage, dbEx.EntityValidationErrors);
            }
        }
        
        private void DBInit()
        {
            CheckDBFolder();

            if (Database.Exists(ConnectionStringName))
            {
                Database.SetInitializer(new MigrateDatabaseToLatestVersion<DataContext, Migrations.Configuration>());
            }
            else
            {
                this.Database.Initialize(true);  //Pri prvni pripojeni k DB se zalozi tabulky
            }           
        }

        /// <summary>
        /// Založí složku, do které se má uložit databázový soubor. Pokud chybí!
        /// </summary>
        private void CheckDBFolder()
        {
            // DataSource may hold the |DataDirectory| token, which is replaced by the application
            // base directory; with no data source the path is empty and no folder is created.
            string fileName = this.Database.Connection.DataSource?.Replace("|DataDirectory|", AppDomain.CurrentDomain.BaseDirectory) ?? "";

            if (!System.IO.File.Exists(fileName))
            {
                string[] folderNames = fileName.Split('\\');
                // Starts at 1 and stops before the last part so that the drive root and the file
                // name are skipped; for C:\Data\App\db.sdf it creates C:\Data, then C:\Data\App.
                for (int i = 1; i < folderNames.Count() - 1; i++)
                {
                    string folderPath = string.Join("\\", folderNames, 0, i + 1);
                    if (!System.IO.Directory.Exists(folderPath))
                    {
                        System.IO.Directory.CreateDirectory(folderPath);
                    }
                }
            }
        }
    }

}
